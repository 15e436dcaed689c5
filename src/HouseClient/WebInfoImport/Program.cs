/*
 * Console entry point whose Main runs an empty try block and discards any exception, so starting
 * it imports nothing.
 */
using System;
using HouseClient.WebInfoImport.Website;
using HouseClient.Collect.Import;

namespace HouseClient.WebInfoImport
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
            }
            catch (Exception)
            {

            }
        }
    }
}
