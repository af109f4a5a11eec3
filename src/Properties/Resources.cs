/*
 * Serves the HelpFile text from the assembly's twss.Properties.Resources table through one
 * ResourceManager, made on first use and reused after that.
 */
namespace twss.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("twss.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string HelpFile {
            get {
                // GetString returns null when the table has no HelpFile entry.
                return ResourceManager.GetString("HelpFile");
            }
        }
    }
}
