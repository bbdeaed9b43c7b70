/*
 * Declares a static Debug class in Utils with an empty README method.
 */
namespace Utils
{
    internal static class Debug
    {
        public static void README() {
        }
    }
}
