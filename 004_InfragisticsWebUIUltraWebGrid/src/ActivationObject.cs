#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;

#endregion //Using directives

namespace Infragistics.WebUI.UltraWebGrid
{
	#region ActivationObject Class

	/// <summary>
	/// An object controlling how active cell is displays.
	/// </summary>
	public class ActivationObject : Infragistics.WebUI.Shared.WebComponentBase 
	{
		#region Private Member Variables

		private BorderDetails borderDetails = null;

		#endregion //Private Member Variables

		#region Constructor

		/// <summary>
		/// Creates an instance of the ActivationObject class
		/// </summary>
		public ActivationObject()
		{
		}
		#endregion //Constructor

		#region Public Properties

		#region AllowActivation

		/// <summary>
		/// Gets/Sets whether a member can participate in row/cell activation
		/// </summary>
		[NotifyParentProperty( true ), LocalizedDescription("LD_ActivationObject_P_AllowActivation")]
        [DefaultValue( true )]
		public bool AllowActivation
		{
			get	
			{
				// Values live in ViewState, so only values that were set survive a postback. Unset
				// values fall back to the declared defaults.
				object tempObject = ViewState["AllowActivation"];

				return (tempObject == null) ? true : (bool)tempObject;
			}
			set
			{
				ViewState["AllowActivation"] = value;				
			}
		}

		#endregion //AllowActivation

		#region BorderStyle

		/// <summary>
		/// Gets/Sets the style of the border when cell is selected. BorderStyle will be used, if BorderDetials is not set to a valid instance.
		/// </summary>
		/// <seealso cref="BorderDetails"/>
		[DefaultValue(System.Web.UI.WebControls.BorderStyle.Solid), NotifyParentProperty( true ), LocalizedDescription("LD_ActivationObject_P_BorderStyle")]
		public System.Web.UI.WebControls.BorderStyle BorderStyle
		{
			get	
			{
				object tempObject = ViewState["BorderStyle"];
				return (tempObject == null) ? System.Web.UI.WebControls.BorderStyle.Solid : (System.Web.UI.WebControls.BorderStyle)tempObject;
			}
			set
			{
				ViewState["BorderStyle"] = value;				
			}
		}

		#endregion //BorderStyle

		#region BorderColor

		/// <summary>
		/// Gets/Sets the color of the cell's border (used only when BorderDetails are not valid).
		/// </summary>
		[DefaultValue(typeof(Color), "Black"), NotifyParentProperty( true ), LocalizedDescription("LD_ActivationObject_P_BorderColor")]
		public Color BorderColor
		{
			get	
			{
				object tempObject = ViewState["BorderColor"];

				return (tempObject == null) ? Color.Black : (Color)tempObject;
			}
			set
			{

				ViewState["BorderColor"] = value;				
			}
		}

		#endregion //BorderColor

		#region BorderWidth


		/// <summary>
		/// Gets/Sets Gets the width of the border used with the active cell/row( used only when BorderDetails are not valid).
		/// </summary>
		[NotifyParentProperty( true ), LocalizedDescription("LD_ActivationObject_P_BorderWidth")]
		[DefaultValue(typeof(System.Web.UI.WebControls.Unit), "1px")]
		public System.Web.UI.WebControls.Unit BorderWidth
		{
			get	
			{
				object tempObject = ViewState["BorderWidth"];

				return (tempObject == null) ? new Unit("1px") : (Unit)tempObject;
			}
			set
			{

				ViewState["BorderWidth"] = value;				
			}
		}

		#endregion //BorderWidth

		#region BorderDetails


		/// <summary>
		/// Gets/Sets the border detail for cell selection.
		/// </summary>
		/// <seealso cref="BorderStyle"/>
		/// <seealso cref="BorderWidth"/>
		/// <seealso cref="BorderColor"/>
		[PersistenceMode(PersistenceMode.InnerProperty), LocalizedDescription("LD_ActivationObject_P_BorderDetails"),
		NotifyParentProperty( true ) ]
		public BorderDetails BorderDetails
		{
			get	
			{
				// Created lazily so HasBorderDetails stays false until it is used. A new instance
				// tracks view state when the owner already does, so later changes are saved.
				if ( this.borderDetails == null ) 
				{
					this.borderDetails = new BorderDetails();

					if (this.IsTrackingViewState)
						((IStateManager)this.borderDetails).TrackViewState();
				}

				return this.borderDetails;
			}
			// An assigned instance is not made to track view state here; it tracks only when
			// TrackViewState runs later.
			set
			{
                this.borderDetails = value;
			}
		}

		/// <summary>
		/// Returns true if border details are set
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasBorderDetails
		{
			get
			{
				return null != this.borderDetails;
			}
		}

		#endregion //BorderDetails


		#endregion //Public Properties

		#region Public Methods


		/// <summary>
		/// Returns the string representation of this instance.
		/// </summary>
		/// <returns>Returns an empty string. This method is usually overridden in the derived classes.</returns>
		public override string ToString()
		{
			return "";
		}

		/// <summary>
		/// Resets this instance to the default values.
		/// </summary>
		public override void Reset()
		{
			// Reset sets BorderStyle to Dotted, while the getter default and DefaultValue are
			// Solid.
			base.Reset();
		
			this.AllowActivation	= true;
			this.BorderStyle		= System.Web.UI.WebControls.BorderStyle.Dotted;
			this.BorderColor		= Color.Black;
			this.BorderWidth		= new Unit("1px");
		}

		/// <summary>
		/// Copies the values from the specified ActivationObject instance into this instance.
		/// </summary>
		/// <param name="passin">The instance of ActivationObject from which to retrieve the settings.</param>
		/// <returns>This method returns this instance of the ActivationObject class.</returns>
		public ActivationObject CopyFrom( ActivationObject passin ) 
		{
			// Border details are not copied, so a clone shares none of them with the source.
			if (passin == this) return this;

			this.AllowActivation = passin.AllowActivation;
			this.BorderStyle	 = passin.BorderStyle;
			this.BorderColor	 = passin.BorderColor;
			this.BorderWidth	 = passin.BorderWidth;
			
			return this;
		}

		/// <summary>
		/// Returns a new ActivationObject instance with settings that match this instance.
		/// </summary>
		/// <returns>This method returns a new instance of the ActivationObject class with the same settings as this instance.</returns>
		public ActivationObject Clone() 
		{
			ActivationObject newObject = new ActivationObject();

			newObject.CopyFrom(this);
			return newObject;
		}
		#endregion //Public Methods

		#region Viewstate

		#region TrackViewState
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced), Browsable(false)]
		public override void TrackViewState()
		{
			base.TrackViewState ();

			if(this.HasBorderDetails)
				((IStateManager)this.BorderDetails).TrackViewState();

		}
		#endregion //TrackViewState"

		#region LoadViewState
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced), Browsable(false)]
		public override void LoadViewState (object savedState)
		{


			// State layout is [base state, border details state]. Any other length is rejected.
			object[] allStates = null;
			object baseState = null;

			if (savedState != null)
			{
				allStates = (object[])savedState;
				if (allStates.Length != 2)
					throw new ArgumentException(SR.GetString("LE_InvalidViewstate"));
				
				baseState = allStates[0];
			}

			base.LoadViewState(baseState);
		

			// Reading BorderDetails creates the details object when state exists for it.
			if(allStates != null && allStates[1] != null )
			{
				((IStateManager)this.BorderDetails).LoadViewState(allStates[1]);
			}
		}
		#endregion //LoadViewState
		#region SaveViewState
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced), Browsable(false)]
		public override object SaveViewState()
		{
			object[] allStates = null;

			object baseState = null;
			object borderDetailsState = null;

			baseState = base.SaveViewState();			

			if( this.HasBorderDetails )
				borderDetailsState = ((IStateManager)this.BorderDetails).SaveViewState();		

			// Returns null when nothing changed, so no empty array is stored in the page.
			if (baseState != null || borderDetailsState != null)
			{
				allStates = new object[2];
				allStates[0] = baseState;
				allStates[1] = borderDetailsState;
			}

			return allStates;
		}
		#endregion //SaveViewState
		#endregion //Viewstate


	}
	#endregion //ActivationObject Class	
}
