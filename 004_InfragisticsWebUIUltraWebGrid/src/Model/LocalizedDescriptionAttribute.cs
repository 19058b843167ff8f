namespace Infragistics.WebUI.UltraWebGrid {
    using System;
    using System.ComponentModel;

    [System.AttributeUsageAttribute(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute {
        private bool loaded = false;
        
        public LocalizedDescriptionAttribute(string description) : base(description) {
        }
        
        /// <summary>
        /// The key passed to the constructor is swapped for its localized text on first read.
        /// DescriptionValue is overwritten, so later reads return the localized text with no
        /// further lookup.
        /// </summary>
        public override string Description { 
            get {
                if (!loaded) {
                    // The flag is set before the lookup, so a lookup that returns the key
                    // unchanged is still never repeated.
                    loaded = true;
                    DescriptionValue = SR.GetString(base.Description);
                }
                return base.Description;
            }
        }
    }
}
