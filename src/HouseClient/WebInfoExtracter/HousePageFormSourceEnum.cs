/*
 * Lists page sources, where Normal shares Website's value zero, and declares a parameterless
 * callback.
 */
namespace HouseClient.WebInfoExtracter
{
    public enum HousePageFormSourceEnum
    {
        Website = 0,
        Obletix = 1,
        Normal = Website
    }

    public delegate void SelectedWebSiteHandler();
}
