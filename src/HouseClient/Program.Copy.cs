/*
 * Declares a Program class whose Main entry point does nothing.
 */
namespace HouseClient
{
    class Program
    {
        static void Main(string[] args)
        {
        }
    }
}
