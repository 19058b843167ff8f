namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.ComponentModel;
	using Infragistics.WebUI.Shared;

	/// <summary>
	/// Which tree events post back at once when a handler is attached (clicks, selection
	/// changes and demand loads always do).
	/// </summary>
	public class WebTreeAutoPostback : WebObjectBase
	{
		public WebTreeAutoPostback() {}

		/// <summary>
		/// An unset key or a non-bool entry reads as false, matching each property's
		/// DefaultValue(false).
		/// </summary>
		private bool Get(string key)
		{
			object o = ViewState[key];
			return o is bool && (bool)o;
		}

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool NodeDropped { get { return Get("NodeDropped"); } set { ViewState["NodeDropped"] = value; } }

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool NodeChanged { get { return Get("NodeChanged"); } set { ViewState["NodeChanged"] = value; } }

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool NodeExpanded { get { return Get("NodeExpanded"); } set { ViewState["NodeExpanded"] = value; } }

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool NodeCollapsed { get { return Get("NodeCollapsed"); } set { ViewState["NodeCollapsed"] = value; } }

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool NodeChecked { get { return Get("NodeChecked"); } set { ViewState["NodeChecked"] = value; } }

		/// <summary>
		/// Returns an empty string whatever the flags hold.
		/// </summary>
		public override string ToString()
		{
			return string.Empty;
		}
	}
}
