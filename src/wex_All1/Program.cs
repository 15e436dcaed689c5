/*
 * Declares the program entry point Main and a static Hi method.
 */
using HouseClient.WebInfoExtracter;
using System.Windows.Forms;

namespace wex_All1
{
    public class Program
    {
        static void Main(string[] args)
        {
        }
        public static void Hi()
        {
        }
    }
}
