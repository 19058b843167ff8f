using System;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid;
using System.Web;


namespace Infragistics.WebUI.UltraWebGrid
{
	#region ExpandEffects Class

	/// <summary>
	/// Defines the ExpandEffects class.
	/// </summary>
	public class ExpandEffects : Infragistics.WebUI.Shared.WebComponentBase
	{
		#region Constructors and Destructors

		/// <summary>
		/// Object constructor
		/// </summary>
		public ExpandEffects()
		{
		}

		#endregion Constructors and Destructors

		#region Public Properties
	
		/// <summary>
		/// Specifies the Expand Effects type. Default is NotSet.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(ExpandEffectType.NotSet)]
		[LocalizedDescription("LD_ExpandEffects_P_Type")]
		public ExpandEffectType Type
		{
			get
			{
				// Values live in ViewState so they persist across postbacks; a missing key falls
				// back to the same default as the DefaultValue attribute, and the two must be kept
				// in step.
				object retValue = this.ViewState["Type"];
				if ( retValue != null ) return (ExpandEffectType) retValue;
				return ExpandEffectType.NotSet;
			}

			set
			{
				ViewState["Type"] = value;
			}
		}

		/// <summary>
		/// Specifies the duration of the expand effect(in milliseconds). Default is 300.
		/// </summary>
		[NotifyParentProperty( true )]
		[DefaultValue(300)]
		[LocalizedDescription("LD_ExpandEffects_P_Duration")]
		public int Duration
		{
			// Time in milliseconds; the value is not range checked.
			get
			{
				object retValue = this.ViewState["Duration"];
				if ( retValue != null ) return (int) retValue;
				return 300;
			}

			set
			{
				ViewState["Duration"] = value;
			}

		}

		/// <summary>
		/// Specifies Opacity of the expand effect. Default is 100%.
		/// </summary>
		[NotifyParentProperty( true )]
		[DefaultValue(100)]
		[LocalizedDescription("LD_ExpandEffects_P_Opacity")]
		public int Opacity
		{
			// Percentage, with 100 fully opaque; the value is not clamped to 0-100.
			get
			{
				object retValue = this.ViewState["Opacity"];
				if ( retValue != null ) return (int) retValue;
				return 100;
			}

			set
			{
				ViewState["Opacity"] = value;
			}
		}
		
		/// <summary>
		/// Specifies the shadow's color. Default is LightGray.
		/// </summary>
		[NotifyParentProperty( true )]
		[DefaultValue(typeof(Color),"LightGray")]
		[LocalizedDescription("LD_ExpandEffects_P_ShadowColor")]
		public Color ShadowColor
		{
			get
			{
				object retValue = this.ViewState["ShadowColor"];
				if ( retValue != null ) return (Color) retValue;
				return Color.LightGray;
			}

			set
			{
				ViewState["ShadowColor"] = value;
			}
		}

		/// <summary>
		/// Specifies the shadow's width. Default is 0.
		/// </summary>
		[NotifyParentProperty( true )]
		[DefaultValue(0)]
		[LocalizedDescription("LD_ExpandEffects_P_ShadowWidth")]
		public int ShadowWidth
		{
			// A width of 0 shows no shadow.
			get
			{
				object retValue = this.ViewState["ShadowWidth"];
				if ( retValue != null ) return (int) retValue;
				return 0;
			}

			set
			{
				ViewState["ShadowWidth"] = value;
			}
		}

		/// <summary>
		/// Specifies a delay in milliseconds for the expand effect. 
		/// Default is 0.
		/// </summary>
		[NotifyParentProperty( true )]
		[DefaultValue(0)]
		[LocalizedDescription("LD_ExpandEffects_P_Delay")]
		public int Delay
		{
			// Milliseconds before the effect starts.
			get
			{
				object retValue = this.ViewState["Delay"];
				if ( retValue != null ) return (int) retValue;
				return 0;
			}

			set
			{
				ViewState["Delay"] = value;
			}
		}

		/// <summary>
		/// Copies the contents from the source
		/// </summary>
		/// <param name="source">ExpandEffects instance</param>
		/// <returns>The ExpandEffects object</returns>
		public ExpandEffects CopyFrom( ExpandEffects source )
		{
			// Copying onto itself returns early; a null source throws on the first read.
			if ( (object)source == (object)this ) return this;
			
			// Each assignment writes ViewState, so every copied value is stored explicitly, even
			// when it equals the default.
			Type = source.Type;
			Duration = source.Duration;
			Opacity = source.Opacity;
			ShadowColor = source.ShadowColor;
			ShadowWidth = source.ShadowWidth;
			Delay = source.Delay;

			return this;
		}
		
		/// <summary>
		/// Resets the object.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
		}
		
		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Overrides System.Object.ToString, returns an empty string.
		///</summary>
		public override string ToString()
		{
			// The empty string keeps the property grid from showing a type name for this nested
			// object.
			return "";
		}


		#endregion Public Methods

	}
	#endregion ExpandEffects Class
}
