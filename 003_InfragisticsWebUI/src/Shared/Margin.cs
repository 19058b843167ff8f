namespace Infragistics.WebUI.Shared
{
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// The four sides of an element (Margin, Padding); an unset side is Unit.Empty.
	/// </summary>
	public abstract class BoxSides : WebObjectBase
	{
		protected BoxSides() {}

		protected BoxSides(bool trackViewState) : base(trackViewState) {}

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
		/// Sets each side this object has not set from the source.
		/// </summary>
		public void MergeWith(BoxSides source)
		{
			MergeValues(source);
		}

		public void CopyFrom(BoxSides source)
		{
			CopyValues(source);
		}
	}

	/// <summary>
	/// The margin of the four sides of an element.
	/// </summary>
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class Margin : BoxSides
	{
		public Margin() {}

		public Margin(bool trackViewState) : base(trackViewState) {}
	}
}
