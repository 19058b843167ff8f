namespace Infragistics.WebUI.WebControls
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>An object that turns an image name into the URL it is served from.</summary>
	public interface IProvideImageDirectoryResolution
	{
		string ResolveImageUrl(string url);
	}

	/// <summary>
	/// An image shown next to a control's element: its URL, alternate text and size, kept in view
	/// state.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SimpleImage : IStateManager
	{
		private StateBag viewState = new StateBag();

		public SimpleImage() { }

		public SimpleImage(bool trackViewState)
		{
			if (trackViewState)
				((IStateManager)this.viewState).TrackViewState();
		}

		[DefaultValue(""), NotifyParentProperty(true)]
		public string Url
		{
			get { return (string)this.viewState["Url"] ?? string.Empty; }
			set { this.viewState["Url"] = value; }
		}

		[DefaultValue(""), NotifyParentProperty(true)]
		public string AlternateText
		{
			get { return (string)this.viewState["AlternateText"] ?? string.Empty; }
			set { this.viewState["AlternateText"] = value; }
		}

		[NotifyParentProperty(true)]
		public Unit Width
		{
			get { object o = this.viewState["Width"]; return o == null ? Unit.Empty : (Unit)o; }
			set { this.viewState["Width"] = value; }
		}

		[NotifyParentProperty(true)]
		public Unit Height
		{
			get { object o = this.viewState["Height"]; return o == null ? Unit.Empty : (Unit)o; }
			set { this.viewState["Height"] = value; }
		}

		/// <summary>True when anything is set, so the image has state worth saving.</summary>
		public bool ShouldSerialize() { return this.viewState.Count > 0; }

		bool IStateManager.IsTrackingViewState { get { return ((IStateManager)this.viewState).IsTrackingViewState; } }
		void IStateManager.TrackViewState() { ((IStateManager)this.viewState).TrackViewState(); }
		object IStateManager.SaveViewState() { return ((IStateManager)this.viewState).SaveViewState(); }
		void IStateManager.LoadViewState(object state) { if (state != null) ((IStateManager)this.viewState).LoadViewState(state); }
	}

	/// <summary>
	/// An image of an element; the owner, when it resolves image directories, turns the URL into
	/// the one written out.
	/// </summary>
	public class Image : SimpleImage
	{
		private object owner;

		public Image(object owner) { this.owner = owner; }

		public Image(object owner, bool trackViewState) : base(trackViewState) { this.owner = owner; }

		/// <summary>The URL written out: resolved by the owner when it can.</summary>
		public string ResolvedUrl
		{
			get
			{
				IProvideImageDirectoryResolution r = this.owner as IProvideImageDirectoryResolution;
				return r == null ? this.Url : r.ResolveImageUrl(this.Url);
			}
		}

		/// <summary>Writes an img tag when a URL is set.</summary>
		public void Render(HtmlTextWriter output)
		{
			if (this.Url.Length == 0)
				return;
			output.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(this.ResolvedUrl) + "\" border=\"0\"");
			output.Write(" alt=\"" + HttpUtility.HtmlAttributeEncode(this.AlternateText) + "\"");
			if (!this.Width.IsEmpty)
				output.Write(" width=\"" + this.Width.ToString() + "\"");
			if (!this.Height.IsEmpty)
				output.Write(" height=\"" + this.Height.ToString() + "\"");
			output.Write(" />");
		}
	}
}
