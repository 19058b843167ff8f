using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region AddNewRow

	/// 
	/// Defines the visibility property of AddNewRow object.
	/// 
	public enum AddNewRowVisible 
	{
		/// 
		/// If this value is used, the system will use AddNewRowVisible.No for AddNewRow object at grid level and AddNewRowVisible.Yes for any AddNewRow objects at band level.
		/// 
		NotSet = 0,
		/// 
		/// Hides the AddNewRow display area (default setting in grid level).
		/// 
		No = 1,
		/// 
		/// Displays the AddNewRow display area (default setting in band level).
		/// 
		Yes = 2
	}

	/// 
	/// Defines the View property of AddNewRow object.
	/// 
	public enum AddNewRowView 
	{
		/// 
		/// If this value is used, the system will use AddNewRowView.Bottom for every AddNewRow object (at grid and band level).
		/// 
		NotSet = 0,
		/// 
		/// Displays add new row button below the last row.
		/// 
		Bottom = 1,
		/// 
		/// Displays add new row button above the first row.
		/// 
		Top = 2,
		/// 
		/// Implements the add new rows to display as TR elements.
		/// 
		RowTemplate = 3,
		/// 
		/// Displays the add new row using a tabular layout.
		/// 
		Template = 4
	}

	/// 
	/// Allows you to customize the display of UltraWebGrid add new rows display.
	/// 
	/// 
	/// 
	/// 
	[TypeConverter( typeof(ExpandableObjectConverter))]
	public class AddNewRow : WebComponentBase
	{

		/// 
		/// Default Constructor
		/// 
		public AddNewRow( )
		{
		}


		/// <summary>
		/// This is set only on the grid-level AddNewRow. A non-null value is used below to tell the
		/// root row from band-level rows.
		/// </summary>
		private UltraGridLayout lo = null;

		[
			Browsable(false),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)
		]
		internal UltraGridLayout Layout
		{
			get
			{
				// A band-level row uses its band's layout, which takes precedence over the
				// directly assigned layout.
				if (this.Band != null)
					return this.Band.Layout;

				return this.lo;
			}
			set 
			{
				this.lo = value;
			}
		}

		private UltraGridBand band = null;

		[
			Browsable(false),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)
		]
		internal UltraGridBand Band
		{
			get
			{
				return this.band;
			}
			set
			{
				this.band = value;
			}
		}

		/// 
		/// Gets or sets a value that controls the display of the add new row display area
		/// 
		[
			LocalizedDescription("LD_AddNewRow_P_Visible"),
			NotifyParentProperty(true),
			DefaultValue(AddNewRowVisible.No)
		]
		public AddNewRowVisible Visible
		{
			get 
			{
				// With nothing stored, the root row reports No and a band row reports NotSet, so
				// band rows inherit from the layout default.
				if (null != this.ViewState["Visible"])
					return (AddNewRowVisible)this.ViewState["Visible"];
                // Root AddNewRow's setting of AddNewRowVisble.No should be the default.
                //
                if ( null != this.lo )
                    return AddNewRowVisible.No;
                
				return AddNewRowVisible.NotSet;
			}
			set 
			{
				this.ViewState["Visible"] = value; 
			}
		}

		internal AddNewRowVisible VisibleResolved
		{
			get 
			{
				// Resolution order: the band's own value, then the layout's AddNewRowDefault, then
				// No.
				if ( this.Band != null && AddNewRowVisible.NotSet != this.Visible )
					return this.Visible;
				else if ( null != this.Layout && AddNewRowVisible.NotSet != this.Layout.AddNewRowDefault.Visible )
					return this.Layout.AddNewRowDefault.Visible;
				
				// Add new rows shouldn't be visbile by default.
				//
				return AddNewRowVisible.No;
			}
		}

		/// 
		/// Gets or sets a value that controls the display of the add new row display area
		/// 
		[
			LocalizedDescription("LD_AddNewRow_P_View"),
			NotifyParentProperty(true),
			DefaultValue(AddNewRowView.Bottom)
		]
		public AddNewRowView View
		{
			get 
			{
				// As with Visible, the root row defaults to Bottom while band rows report NotSet
				// so they can inherit.
				if (null != this.ViewState["View"])
					return (AddNewRowView)this.ViewState["View"];
				
				// Return Bottom for the grid level.
				//
				if ( null != this.lo )
					return AddNewRowView.Bottom;

				return AddNewRowView.NotSet;
			}
			set 
			{
				this.ViewState["View"] = value; 
			}
		}

		internal AddNewRowView ViewResolved
		{
			get 
			{
				// Resolution order: the band's own value, then the layout default, then Bottom.
				if ( null != this.Band && AddNewRowView.NotSet != this.View )
					return this.View;
				else if ( null != this.Layout && AddNewRowView.NotSet != this.Layout.AddNewRowDefault.View )
					return this.Layout.AddNewRowDefault.View;
				
				// Return Bottom for the grid level.
				//
				return AddNewRowView.Bottom;
			}
		}

		/// 
		/// The style used for the appearance of the add-new editor row. If DefaultableBoolean.False, then no backcolor/fore color/etc... styles will be calculated -- only the direct style assigned
		/// to the row will be applied.
		/// 
		[
			LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_AddNewRow_P_Style"),
            NotifyParentProperty(true),
			Editor( "Infragistics.WebUI.Design.StyleEditor, " + AssemblyRef.Design, typeof(UITypeEditor)),
			PersistenceMode(PersistenceMode.InnerProperty)
		]
		public GridItemStyle Style
		{
			get
			{
				if ( this.style == null )
                    this.style = new GridItemStyle( ((IStateManager)this).IsTrackingViewState );

				return this.style;
			}
			set
			{
				this.style = value;
			}
		}		

		GridItemStyle style = null;

		/// 
		/// Determines if we need a non-default AddNewRow style
		/// 
		[
			Browsable(false),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)
		]
		public bool HasStyle
		{
			get
			{
				return ( this.style != null );
			}
		}

		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle StyleMerged
		{
			get
			{
				// The merged style is built once and cached. Precedence runs from this row's
				// style, to the layout AddNewRowDefault style, to the band row style.
				if ( this.styleMerged == null )
				{
                    this.styleMerged = new GridItemStyle();
					
					if ( this.HasStyle )
					{
						this.styleMerged.CopyFrom( this.Style );
							
					}

					// This branch assumes Band.Layout is not null whenever Band is set.
					if ( this.Band != null && this.Band.Layout.MergeStyles )
					{
                        if ( this.Layout.AddNewRowDefault.HasStyle )
							this.styleMerged.MergeWith( Layout.AddNewRowDefault.Style );

						this.styleMerged.MergeWith( this.Band.RowStyleMerged );
					}
					else if ( this.Layout != null && this.Layout.MergeStyles )
					{
						this.styleMerged.MergeWith( this.Layout.RowStyleMerged );
					}
				}

				return this.styleMerged;
			}
			set
			{
				this.styleMerged = value;
			}
		}

		private GridItemStyle styleMerged = null;

		#region ViewState management

		/// 
		/// Returns an empty string so that the object's sub-properties
		/// are shown properly in a property browser.
		/// 
		/// An empty string.
		public override string ToString()
		{
			return "";
		}

		/// 
		/// Copies the proprties from a passed in AddNewRow
		/// 
		/// An AddNewRow
		/// A reference to itself
		public AddNewRow CopyFrom(AddNewRow source)
		{			
			//	Simple properties
			this.View = source.View;
			// Raw values are copied, including NotSet, so the copy resolves through the same
			// inheritance as the source.
			this.Visible = source.Visible;
			
			// The style is reset before copying, so a source without a style clears this row's
			// style values.
			if (this.HasStyle)
				this.Style.Reset();

			if (source.HasStyle)
				this.Style.CopyFrom( source.Style );

			return this;
		}


		/// 
		/// Resets the style and properties
		/// 
		/// 
		/// This will cause a persisted row object to not be persisted 
		/// 
		public override void Reset( )
		{
			base.Reset();

			if ( this.HasStyle )
				this.Style.Reset( );
		}


		/// 
		/// INTERNAL METHOD - DO NOT USE. Load view state.
		/// 
		/// saved viewstate
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		public override void LoadViewState(object savedState)
		{
			object[] allStates = null;

			// A null state means nothing was saved, so neither the base nor the style is touched.
			if ( savedState == null )
				return;

			allStates = (object[])savedState;

			if ( allStates.Length != 2 )
				throw new ArgumentException( SR.GetString("LE_InvalidViewstate"));

			if ( allStates[0] != null )
				base.LoadViewState( allStates[0] );

			// Reading Style here creates the style, so saved style state brings the style object
			// back.
			if ( allStates[1] != null )
				((IStateManager)this.Style).LoadViewState( allStates[1] );


		}

		/// 
		/// INTERNAL METHOD - DO NOT USE. Save view state.
		/// 
		/// an object containing the information that should be saved
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		public override object SaveViewState()
		{

			object[] allStates = new object[2];

			allStates[0] = base.SaveViewState();

			if ( this.HasStyle )
				allStates[1] = ((IStateManager)this.Style).SaveViewState();

			// Returns null when both slots are empty, so an unchanged row adds nothing to view
			// state.
			for (int i = 0; i < allStates.Length; i++)
			{
				if (allStates[i] != null)
					return allStates;
			}

			return null;
		}

		/// 
		/// INTERNAL METHOD - DO NOT USE.  Capture any changes to the properties of this object.
		/// 
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		public override void TrackViewState()
		{
			base.TrackViewState();

			if ( this.HasStyle )
				((IStateManager)this.Style).TrackViewState();
		}

		
		#endregion //ViewState management
	}

	#endregion //AddNewRow

}
