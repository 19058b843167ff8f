namespace Infragistics.WebUI.Shared
{
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// The margin of the four sides of an element; an unset side is Unit.Empty.
	/// </summary>
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class Margin : WebObjectBase
	{
		public Margin() {}

		public Margin(bool trackViewState) : base(trackViewState) {}

		private Unit Get(string key)
		{
			object o = ViewState[key];
			return o is Unit ? (Unit)o : Unit.Empty;
		}

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit Top { get { return Get("Top"); } set { ViewState["Top"] = value; } }

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit Right { get { return Get("Right"); } set { ViewState["Right"] = value; } }

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit Bottom { get { return Get("Bottom"); } set { ViewState["Bottom"] = value; } }

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit Left { get { return Get("Left"); } set { ViewState["Left"] = value; } }

		/// <summary>
		/// Sets each side this margin has not set from the source.
		/// </summary>
		public void MergeWith(Margin source)
		{
			MergeValues(source);
		}

		public void CopyFrom(Margin source)
		{
			CopyValues(source);
		}
	}
}
