/*
 * Holds a key, display text and an arbitrary value as one item.
 */
namespace PridaRel.Common.WinForm
{
    public class CheckedBoxItem
    {
        public string Key;
        public string Text;
        public object Value;


        /// <summary>
        /// Returns Text so anything that displays items through ToString shows it.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
