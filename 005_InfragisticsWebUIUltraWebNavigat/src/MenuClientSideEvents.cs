namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using Infragistics.WebUI.Design;
	using Infragistics.WebUI.Shared;

	/// <summary>
	/// The browser-side script handler for each menu event; an unset handler reads as "".
	/// </summary>
	[Serializable]
	public class MenuClientSideEvents : WebObjectBase
	{
		/// <summary>
		/// The editor is named by an assembly-qualified string, so this type needs no compile-time
		/// reference to the design assembly.
		/// </summary>
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		public MenuClientSideEvents() {}

		private string Get(string key)
		{
			// A missing key, or a value that is not a string, reads as "", which equals
			// DefaultValue("") below, so an unset handler counts as the default.
			return ViewState[key] as string ?? string.Empty;
		}

		/// <summary>
		/// ClientSideEventArguments lists the arguments the named script function receives.
		/// </summary>
		[ClientSideEventArguments("menuId"), Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string InitializeMenu { get { return Get("InitializeMenu"); } set { ViewState["InitializeMenu"] = value; } }

		[ClientSideEventArguments("menuId, itemId, bChecked"), Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string ItemChecked { get { return Get("ItemChecked"); } set { ViewState["ItemChecked"] = value; } }

		[ClientSideEventArguments("menuId, itemId"), Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string ItemClick { get { return Get("ItemClick"); } set { ViewState["ItemClick"] = value; } }

		[ClientSideEventArguments("menuId, itemId"), Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string SubMenuDisplay { get { return Get("SubMenuDisplay"); } set { ViewState["SubMenuDisplay"] = value; } }

		[ClientSideEventArguments("menuId, itemId, bHover"), Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string ItemHover { get { return Get("ItemHover"); } set { ViewState["ItemHover"] = value; } }

		public override string ToString()
		{
			return string.Empty;
		}
	}
}
