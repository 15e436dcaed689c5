/*
 * Declares an entry point whose Main takes arguments and does nothing.
 */
namespace Zenbeno
{
    class Program
    {
        static void Main(string[] args)
        {
        }
    }
}
