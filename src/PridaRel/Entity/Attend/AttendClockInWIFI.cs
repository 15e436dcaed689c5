/*
 * Holds a WiFi network's name and MAC address for clock-in; ToString joins them as "name,MAC".
 */
namespace PridaRel.Entity.Attend
{
    public class AttendClockInWIFI
    {
        public string Name;
        public string MAC;

        public override string ToString()
        {
            return string.Format("{0},{1}", this.Name, this.MAC);
        }
    }
}
