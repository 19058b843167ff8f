#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.ComponentModel.Design;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

#endregion //Using directives

namespace Infragistics.WebUI.UltraWebGrid
{
	#region Class SpecialBoxBase

	/// <summary>
	/// SpecialBoxBase object. For internal use only.
	/// </summary>
	public class SpecialBoxBase : WebComponentBase 
	{
		#region Private Member Variables
		private GridItemStyle		style		= null;
		private GridItemStyle		styleMerged	= null;
		internal UltraGridLayout lo			= null;
        #endregion // Private Member Variables

        /// <summary>
        /// Initializes a new instance of <see cref="SpecialBoxBase"/>.
        /// </summary>
        public SpecialBoxBase()
		{
		}

		#region Public Properties (For internal use only)

		#region Style
		/// <summary>
		/// Gets a reference to a style element containing style information specific to the current colums header item. If certain 
		/// properties in its style element are not set, then the style properties inherited from the UltraGridLayout object are used.
		/// </summary>
		[DefaultValue(null), LocalizedDescription("LD_SpecialBoxBase_P_Style"),
		NotifyParentProperty( true ), PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public GridItemStyle Style
		{
			get 
			{ 
				if (null == style)
				{
					// A new style tracks view state when its owner already does, so later changes
					// are saved.
					style = new GridItemStyle(IsTrackingViewState);
				}
				return style;
			}

			set
			{ 
				style = value; 				
			}
		}

		/// <summary>
		/// Returns the style with individual properties from this style object merged with the properties from the associated
		/// layout's style.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle StyleMerged
		{
			// Cached after the first read and never rebuilt. Changes to Style or to the layout
			// afterwards are not seen until the cache is cleared by assigning null. lo must be set
			// before the first read.
			get 
			{ 
				if (null == styleMerged)
				{
					styleMerged = new GridItemStyle();
					if ( this.HasStyle )
						styleMerged.CopyFrom(this.Style);

					if (lo.MergeStyles)
                        styleMerged.MergeWith(lo.FrameStyle, "background;font;color;cursor;text-align;vertical-align;white-space;text-overflow");
				}

				return styleMerged; 
			}

			set{ styleMerged = value; }
		}

		#endregion //Style

		#region Button Connector Color
		/// <summary>
		/// Gets/sets the color for Buttons dotted lines.
		/// </summary>
		/// <remarks>This property controls the color for those buttons, popup boxes, and filter cells dotted lines that appear when a row is expanded. If a color is set to this property, then this color will be used to render both the horizontal and vertical buttons' dotted lines.</remarks>
		[NotifyParentProperty( true ), LocalizedDescription("LD_SpecialBoxBase_P_ButtonConnectorColor")]
		[DefaultValue(typeof(Color), "")]
		public Color ButtonConnectorColor
		{
			get	
			{
				object val = ViewState["ButtonConnectorColor"];

				return null != val ? ( (Color)val ) : Color.Empty;
			}
			set	
			{
				this.ViewState["ButtonConnectorColor"] = value;
			}
		}
		#endregion //Button Connectors Color

		#region ButtonConnectorStyle
		/// <summary>
		/// Gets or sets the style for button dotted lines.
		/// </summary>
		/// <seealso cref="BorderStyle"/>
		[NotifyParentProperty( true ), LocalizedDescription("LD_SpecialBoxBase_P_ButtonConnectorStyle")]
		[DefaultValue(BorderStyle.NotSet)]
		public BorderStyle ButtonConnectorStyle
		{
			get	
			{
				object val = ViewState["ButtonConnectorStyle"];

				return null != val ? ( (BorderStyle)val ) : BorderStyle.NotSet;
			}
			set	
			{
				this.ViewState["ButtonConnectorStyle"] = value;
			}
		}
		#endregion

		#endregion //Public Properties

		#region Public Methods (For internal use only)

		#region HasStyle

		/// <summary>
		/// Returns true if style is set
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStyle
		{
			get
			{
				return (style != null);
			}
		}

		#endregion //HasStyle
		
		#region Reset

		/// <summary>
		/// Resets this instance to the default values.
		/// </summary>
		public override void Reset ()
		{
			// Reset drops the style and the base view state. StyleMerged is left as it is.
			this.style = null;
			base.Reset();
		}

		#endregion Reset

		#region CopyFrom

		/// <summary>
		/// Copies the values from the specified PersistentProperties instance into this instance.
		/// </summary>
		/// <param name="passin">The instance of PersistentProperties from which to retrieve the settings.</param>
		/// <returns>This method returns this instance of the PersistentProperties class.</returns>
		public virtual SpecialBoxBase CopyFrom(SpecialBoxBase passin) 
		{
			if (passin == this) return this;
			// The target's existing style is cleared first, so settings the source lacks do not
			// linger.
			if (this.HasStyle)
				((System.Web.UI.WebControls.Style)this.Style).Reset();

			if (passin.HasStyle)
				this.Style.CopyFrom(passin.Style);

			this.ButtonConnectorColor       = passin.ButtonConnectorColor;
			this.ButtonConnectorStyle       = passin.ButtonConnectorStyle;

			return this;
		}
 
 
		#endregion // CopyFrom

		#region Viewstate
		#region LoadViewState
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced), Browsable(false)]
		public override void LoadViewState (object savedState)
		{
			object[] allStates = null;
			
			if (savedState == null)
				return;

			// State layout is [base state, style state]. Any other length is rejected. Reading
			// Style creates the style object when state exists for it.
			allStates = (object[])savedState;

			if (allStates.Length != 2)
				throw new ArgumentException(SR.GetString("LE_InvalidViewstate"));
			
			// In this case, the first item will always contain the the
			// object bag collection's state
			//
			if (allStates[0] != null) 
				base.LoadViewState(allStates[0]);

			// Now load the viewstate between the other objects
			//
			if(allStates[1] != null)
			{
				((IStateManager)this.Style).LoadViewState(allStates[1]);
			}
		}
		#endregion //LoadViewState

		#region SaveViewState
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced), Browsable(false)]
		public override object SaveViewState()
		{
			object editPropsState = null;			
			object styleState = null;
			
			// Retrieve the state for the object bag collection
			// This handles the saving of the state for the events and the custom properties
			//
			editPropsState = base.SaveViewState();

			// Now save the state for style elements
			//
			if (this.HasStyle)
				styleState = ((IStateManager)Style).SaveViewState();

			// Returns null when neither part has state, so no empty array is stored in the page.
			if (editPropsState != null || styleState != null)
			{
				object[] allStates = new object[2];
				allStates[0] = editPropsState;
				allStates[1] = styleState;

				return allStates;
			}
			else
				return null;
		}
		#endregion //SaveViewState
		#endregion //Viewstate
		#endregion // Public Methods (For internal use only)
	}

	#endregion // Class SpecialBoxBase
}
