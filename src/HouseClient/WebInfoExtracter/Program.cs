/*
 * Holds an empty single-threaded-apartment entry point and a helper that returns the executing
 * assembly's directory with a trailing path separator.
 */
using System;
using System.IO;
using System.Reflection;

namespace HouseClient.WebInfoExtracter
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
        }

        public static string GetCurrentPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
        }
    }
}
