/*
 * Holds constant assembly-qualified names; attributes such as AddNewBox's Editor use them to load
 * design-time types by name from other assemblies.
 */
using System;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// 
	/// Assembly references
	/// 
	internal class AssemblyRef
	{
		/// <summary>
		/// Every qualified name below appends this suffix, so those assemblies must match its
		/// version, culture and key token.
		/// </summary>
		private const string AssemblyVersionString = "Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		public const string Design = "Infragistics.WebUI.Design.v6.1, " + AssemblyVersionString;
		public const string Designer = "Infragistics.WebUI.UltraWebGrid.v6.1.Design, " + AssemblyVersionString;
		public const string BaseResourceName = "Infragistics.WebUI.UltraWebGrid.Strings";
        public const string FormulaBuilderDesign = "Infragistics.WebUI.UltraWebCalcManager.v6.1.Design, " + AssemblyVersionString;
	}
}
