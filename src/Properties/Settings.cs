/*
 * Keeps per-user values across runs: window placement and state, the last search's text and
 * options, the chosen namespaces, date range and wiki, and a RunOnce flag. Each property reads and
 * writes the base class's indexer under its own name and casts the result to its declared type.
 * When nothing is stored, the DefaultSettingValue text is converted to that type. Changes stay in
 * memory until Save is called on the shared instance, and Reload rereads the stored values.
 */
namespace twss.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// A single process-wide instance, wrapped by Synchronized so that access to its values
        /// from several threads is serialised.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Returns the same wrapped instance on every call, so a value set through it is seen by
        /// every reader.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Maximised {
            get {
                // The indexer looks the value up by this exact string and throws
                // SettingsPropertyNotFoundException if no property has that name, so a renamed
                // property must keep its key in step.
                return ((bool)(this["Maximised"]));
            }
            set {
                this["Maximised"] = value;
            }
        }

        /// <summary>
        /// Stored separately from Maximised; both default to false, and nothing here stops both
        /// from being true at once.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Minimized {
            get {
                return ((bool)(this["Minimized"]));
            }
            set {
                this["Minimized"] = value;
            }
        }

        /// <summary>
        /// The default text is turned into a Point by its type converter, X then Y; Size below is
        /// read the same way, as width then height.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50, 50")]
        public global::System.Drawing.Point Location {
            get {
                return ((global::System.Drawing.Point)(this["Location"]));
            }
            set {
                this["Location"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1016, 700")]
        public global::System.Drawing.Size Size {
            get {
                return ((global::System.Drawing.Size)(this["Size"]));
            }
            set {
                this["Size"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string User {
            get {
                return ((string)(this["User"]));
            }
            set {
                this["User"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SearchText {
            get {
                return ((string)(this["SearchText"]));
            }
            set {
                this["SearchText"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ArticleName {
            get {
                return ((string)(this["ArticleName"]));
            }
            set {
                this["ArticleName"] = value;
            }
        }

        /// <summary>
        /// A plain int: nothing here checks it against any range, so a saved value comes back
        /// unchanged.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int SplitDistance {
            get {
                return ((int)(this["SplitDistance"]));
            }
            set {
                this["SplitDistance"] = value;
            }
        }

        /// <summary>
        /// The only flag here that defaults to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NewestFirst {
            get {
                return ((bool)(this["NewestFirst"]));
            }
            set {
                this["NewestFirst"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WholeWord {
            get {
                return ((bool)(this["WholeWord"]));
            }
            set {
                this["WholeWord"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CaseSensitive {
            get {
                return ((bool)(this["CaseSensitive"]));
            }
            set {
                this["CaseSensitive"] = value;
            }
        }

        /// <summary>
        /// Kept as an int, not an enum, so any stored integer is returned as it is, and turning it
        /// into a choice is up to the caller.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SearchTarget {
            get {
                return ((int)(this["SearchTarget"]));
            }
            set {
                this["SearchTarget"] = value;
            }
        }

        /// <summary>
        /// No default is declared, so until a collection has been saved this can read null;
        /// NamespaceTalk below behaves the same way.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection Namespace {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["Namespace"]));
            }
            set {
                this["Namespace"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection NamespaceTalk {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["NamespaceTalk"]));
            }
            set {
                this["NamespaceTalk"] = value;
            }
        }

        /// <summary>
        /// With no default declared, this reads as default(DateTime) until a date is saved, which
        /// is the state the form tests recreate to mimic a first run; EndDate behaves the same way.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.DateTime StartDate {
            get {
                return ((global::System.DateTime)(this["StartDate"]));
            }
            set {
                this["StartDate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.DateTime EndDate {
            get {
                return ((global::System.DateTime)(this["EndDate"]));
            }
            set {
                this["EndDate"] = value;
            }
        }

        /// <summary>
        /// An int like SearchTarget, with the same lack of range checks.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SelectedWiki {
            get {
                return ((int)(this["SelectedWiki"]));
            }
            set {
                this["SelectedWiki"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RunOnce {
            get {
                return ((bool)(this["RunOnce"]));
            }
            set {
                this["RunOnce"] = value;
            }
        }
    }
}
