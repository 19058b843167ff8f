namespace Infragistics.WebUI.UltraWebGrid {
    using System.Globalization; 
    using System.Reflection;
    using System.Resources;
    
    /// <summary>
    /// Loads texts from the "Strings" resource set embedded in this assembly. A single shared
    /// instance is created the first time one is needed.
    /// </summary>
    internal sealed class SR {
        private System.Resources.ResourceManager resources;
        private static SR loader = null;
        
        private SR() {
            string s = "Infragistics.WebUI.UltraWebGrid.Strings";
            this.resources = new System.Resources.ResourceManager(s, GetType().Assembly);
        }
        
        /// <summary>
        /// Creates the loader the first time it is needed. The second null check inside the lock
        /// stops two threads that both saw null from building two instances.
        /// </summary>
        private static SR GetLoader() {
            if (loader == null) {
                lock(typeof(SR)) {
                    if (loader == null) {
                        loader = new SR();
                    }
                }
            }
            return loader;
        }
        
        public static string GetString(string name) {
            return GetString(null, name);
        }
        
        public static string GetString(string name, params object[] args) {
            return GetString(null, name, args);
        }
        
        public static string GetString(CultureInfo culture, string name) {
            return GetString(culture, name, null);
        }
        
        /// <summary>
        /// A null culture makes ResourceManager use the current UI culture. Arguments are only
        /// formatted in when at least one is given.
        /// </summary>
        public static string GetString(CultureInfo culture, string name, params object[] args) {
            SR sys = GetLoader();
            if (sys == null)
                return null;
            string res = sys.resources.GetString(name, culture);
            if (args != null && args.Length > 0)
                res = string.Format(res, args);
            // An unknown resource name gives back the name itself, so a missing entry shows its
            // key instead of a blank.
            if (res == null)
                res = name; 
            return res;
        }
    }
}
