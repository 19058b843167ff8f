/*
 * Stores four layout integers (OriginX, OriginY, SpanX, SpanY), each kept in a lazily created
 * StateBag so they persist through ASP.NET view state. Getters return defaults (0 for origins, 1
 * for spans) when no value is stored. The owner drives persistence through IStateManager:
 * TrackViewState so later sets are recorded, SaveViewState to capture them, and LoadViewState to
 * restore them.
 */
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing.Design;
using System.Web.UI.HtmlControls;
using System.Drawing.Drawing2D;


namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// RowLayoutColumnInfo Class
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
    public class RowLayoutColumnInfo : IStateManager
    {
		#region Base Overrides
		
		/// <summary>
		/// ToString
		/// </summary>
		public override string ToString()
        {
			// Returning an empty string keeps the expandable property from showing summary text.
			return string.Empty;
        }
		#endregion

        [DefaultValue(0), LocalizedDescription("LD_RowLayoutColumnInfo_P_OriginX")]
		[NotifyParentProperty(true)]
        public int OriginX
        {
            get
            { 
                object oval = ViewState["OriginX"];
                // A missing key means the value was never set, so 0 is returned, matching
                // DefaultValue(0).
                return oval == null ? 0 : (int) oval;
            }
            set
            {
                ViewState["OriginX"] = value;
            }
        }

		[NotifyParentProperty(true), DefaultValue(0), LocalizedDescription("LD_RowLayoutColumnInfo_P_OriginY")]
        public int OriginY
        {
            get
            {
                object oval = ViewState["OriginY"];
                return oval == null ? 0 : (int)oval;
            }
            set
            {
                ViewState["OriginY"] = value;
            }
        }

		[NotifyParentProperty(true), DefaultValue(1), LocalizedDescription("LD_RowLayoutColumnInfo_P_SpanX")]
        public int SpanX
        {
            get
            {
                object oval = ViewState["SpanX"];
                // An unset span reads as 1, matching DefaultValue(1), rather than 0.
                return oval == null ? 1 : (int)oval;
            }
            set
            {
                ViewState["SpanX"] = value;
            }
        }

		[NotifyParentProperty(true), DefaultValue(1), LocalizedDescription("LD_RowLayoutColumnInfo_P_SpanY")]
        public int SpanY
        {
            get
            {
                object oval = ViewState["SpanY"];
                return oval == null ? 1 : (int)oval;
            }
            set
            {
                ViewState["SpanY"] = value;
            }
        }

        // Our state bag
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected StateBag ViewState
        {
            get
            {
				if (null == _viewState)
				{
					// The bag is created on first access with case-sensitive keys; if tracking has
					// already started, the new bag is told to track too, so later sets are saved.
					_viewState = new StateBag(false);

					if (_isTrackingViewState)
						((IStateManager)_viewState).TrackViewState();
				}

                return _viewState;
            }
        }

		#region IStateManager

		// Support ViewState persistence

		private bool _isTrackingViewState = false;
		private StateBag _viewState;

		bool IStateManager.IsTrackingViewState
		{
			get { return _isTrackingViewState; }
		}
		void IStateManager.LoadViewState(object savedState)
		{
			((IStateManager)this.ViewState).LoadViewState( savedState );
		}
		object IStateManager.SaveViewState()
		{
			// Null is saved when no property was ever touched.
			if (null != _viewState)
				return ((IStateManager)_viewState).SaveViewState();
			else
				return null;
		}

		void IStateManager.TrackViewState()
		{
			// The flag is kept so that a bag created later also starts tracking.
			_isTrackingViewState = true;

			if (null != _viewState)
				((IStateManager)_viewState).TrackViewState();
		}

		#endregion
	
		public virtual RowLayoutColumnInfo CopyFrom(RowLayoutColumnInfo source)
		{
			// Copying onto itself returns at once; source must be non-null.
			if ( source == this ) return this;

			// Each value is written through its setter, so defaults are stored too and are marked
			// dirty when tracking.
			this.OriginX	= source.OriginX;
			this.OriginY	= source.OriginY;
			this.SpanX		= source.SpanX;
			this.SpanY		= source.SpanY;

			return this;
		}
    }
}
