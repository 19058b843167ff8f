namespace Infragistics.WebUI.UltraWebGrid {
    using System;
    using System.ComponentModel;

    [System.AttributeUsageAttribute(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute {
        public LocalizedCategoryAttribute(string category) : base(category) {
        }
        
        /// <summary>
        /// The designer calls this with the category name passed to the constructor. That name is
        /// used as the resource key, and the looked-up text is what gets shown.
        /// </summary>
        protected override string GetLocalizedString(string value){
            return SR.GetString(value);
        }
    }
}
