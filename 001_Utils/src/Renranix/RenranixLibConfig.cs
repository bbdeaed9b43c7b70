/*
 * Static command-line tools directory name, read-only publicly but reassignable by derived
 * classes.
 */
namespace Renranix
{
    public class RenranixLibConfig
    {
        protected static string commandLineToolsDir = "CommandLineTools";

        public static string CommandLineToolsDir
        {
            get { return commandLineToolsDir; }
        }
    }
}
