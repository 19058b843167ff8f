using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;


namespace Infragistics.WebUI.UltraWebGrid
{
	/// 
	/// Implements an add new box
	/// 
	public class AddNewBox : SpecialBoxBase
	{
		/// <summary>
		/// The DefaultValue attribute on Prompt refers to this constant, so the designer treats
		/// "Add..." as the unpersisted value.
		/// </summary>
		internal const string promptDefault = "Add...";

		public AddNewBox( ) : base( )
		{
			// A localized prompt is stored in view state only when it differs from the default,
			// which keeps the default prompt out of persisted state.
			string prompt = SR.GetString( "IV_AddNewBox_P_Prompt" );
			if ( promptDefault != prompt )
				this.Prompt = prompt;
		}

		/// 
		/// The prompt text that's currently displayed in the box on the layout
		/// 
		[
		NotifyParentProperty(true),
		LocalizedDescription("LD_AddNewBox_P_Prompt"),
			DefaultValue(promptDefault),
			Localizable(true)
		]
		public string Prompt
		{
			get
			{
				// A missing view state entry means the prompt was never set, so the getter falls
				// back to the constant.
				object o = this.ViewState["Prompt"];

				if (o != null)
					return (string) o;
				return promptDefault;
			}
			set 
			{
				this.ViewState["Prompt"] = value;
			}

		}

		/// 
		/// The location of the add new box with respect to the GridLayout where it is rendered.
		/// 
		[
		NotifyParentProperty(true),
		LocalizedDescription("LD_AddNewBox_P_Location"),
			DefaultValue(BoxLocation.Bottom)
		]
		public BoxLocation Location
		{
			get
			{
				object o = this.ViewState["Location"];

				if (o != null)
					return (BoxLocation) o;
				return Infragistics.WebUI.UltraWebGrid.BoxLocation.Bottom;
			}
			set 
			{
				this.ViewState["Location"] = value;
			}

		}

		/// 
		/// Style for the button. Normal style is inherited from the layout header style, 
        /// but the Text, Font, Underline, and ForeColor properties are unique to each element. Use in conjunction with .
		/// 
		[
        NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.StyleEditor, " + AssemblyRef.Design, typeof(UITypeEditor)),
		LocalizedDescription("LD_AddNewBox_P_ButtonStyle"),
			PersistenceMode(PersistenceMode.InnerProperty)
		]
		public GridItemStyle ButtonStyle
		{
			get
			{
				// The style is created lazily with the current tracking state, so a style made
				// after TrackViewState records its changes from the start.
				if ( this.buttonStyle == null )
					this.buttonStyle = new GridItemStyle( this.IsTrackingViewState );

				return this.buttonStyle;
			}
			set
			{
				this.buttonStyle = value;
			}
		}

		GridItemStyle buttonStyle = null;

		[
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden),
			Browsable(false)
		]
		internal GridItemStyle ButtonStyleMerged
		{
			get
			{
				// The merged style is computed once and cached; it is not rebuilt if ButtonStyle
				// or the layout header style change later.
				if ( this.buttonStyleMerged == null )
				{
					this.buttonStyleMerged = new GridItemStyle();
					
					// The box's own values are copied first, then merged with the layout header
					// style, so the box's settings take precedence over inherited ones.
					if (this.HasButtonStyle)
						this.buttonStyleMerged.CopyFrom(this.ButtonStyle);

					if (this.lo.MergeStyles)
						this.buttonStyleMerged.MergeWith(this.lo.HeaderStyleMerged);
				}

				return this.buttonStyleMerged;
			}
			set
			{
				this.buttonStyleMerged = value;
			}
		}

		GridItemStyle buttonStyleMerged = null;

		/// 
		/// Determines if we need a non-default button style - should be hidden at design-time
		/// 
		[
			Browsable(false),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)
		]
		public bool HasButtonStyle
		{
			get
			{
				// This checks the backing field rather than the property, because reading
				// ButtonStyle would create the style as a side effect.
				return ( this.buttonStyle != null );
			}
		}

		/// 
		/// Whether the AddNewBox is visible regardless of whether the user has the correct permissions or not.
		/// Currently this property is only exposed for the add new boxes on the UltraGridLayout. This will be 
		/// available for all grids in the next version.
		/// 		 
		/// Note that this does not take into account whether there are row templates in the layout or not. 
		/// When row template is present, the add new box is always displayed regardless of this property.
		/// 		 
		/// If True, the AddNewBox will be visible regardless of the permissions settings. If you disable the Hidden
		/// propery initially; i.e. if you hide the AddNewBox to begin with and then later enable it, the EnableHiddenAddNewBoxes
		/// flag has to be enabled for the grid. When the grid is first loaded the EnableHiddenAddNewBoxes is set based
		/// the Permissions on the grid. However, it will not be set to true if you enable the Hidden flag on an
		/// AddNewBox and as a result you won't be able to see the AddNewBox.
		/// 		 
		/// If False and if the AddNewBox is currently visible in the grid display, it will
		/// be hidden from the grid display and you will not be able to add rows. If the AddNewBox is not visible
		/// currently, making this property False will not change the display. 
        /// 
        /// 
        /// If this property is set to true, the Hidden property will not render the control. 
        /// For instance, if the user has permission to view the control, but you don't want 
        /// to it to render, you can leave this property set to False, and set Hidden to True.
        /// 
		[
			DefaultValue( true ),
			NotifyParentProperty(true),
			LocalizedDescription("LD_AddNewBox_P_Hidden")
		]
		public bool Hidden
		{
			get
			{
                object o = ViewState[ "Hidden" ];
				// A missing entry reads as hidden, which matches DefaultValue(true).
				return o == null || (bool)o;
			}
			set
			{
				// Hiding is always stored. Showing the box is stored only when the layout exists
				// and is not fully read-only; otherwise the assignment is silently ignored.
				if ((lo != null && lo.ReadOnly == ReadOnly.NotSet) || value)
					ViewState[ "Hidden" ] = value;
			}
		}

		/// 
		/// Determines whether this addNewBox will be displayed in Full mode or in compact mode
		/// 
		[
			LocalizedDescription("LD_AddNewBox_P_View"),
			DefaultValue(AddNewBoxView.Full),
			NotifyParentProperty(true)
		]
		public AddNewBoxView View
		{
			get
			{
				object o = ViewState[ "View" ];
				if ( o != null )
					return (AddNewBoxView)o;
				return AddNewBoxView.Full;
			}
			set
			{
				ViewState[ "View" ] = value;
			}
		}

		/// 
		/// Resets the style and properties
		/// 
		/// 
		/// This will cause a persisted add new box to not be persisted 
		/// 
		public override void Reset( )
		{
			base.Reset();
			// Dropping the style object makes HasButtonStyle false, so no button style is saved or
			// persisted after a reset.
			this.buttonStyle = null;
		}

		/// 
		/// Copy visible property contents to another AddNewBox
		/// 
		public override SpecialBoxBase CopyFrom(SpecialBoxBase passin)
		{
			// A source of a different type returns null instead of throwing, so callers must check
			// the result.
			if (! (passin is AddNewBox) )
				return null;

			// Copying onto itself would reset the button style before reading it, so it returns
			// early.
			if (passin == this)
				return this;

			AddNewBox sourceAddNewBox = (AddNewBox)passin;

			base.CopyFrom(passin);

			// The existing style is reset first, so a source without a button style leaves this
			// box with default style values and not a mix of old and new.
			if (this.HasButtonStyle)
				this.ButtonStyle.Reset();

			if (sourceAddNewBox.HasButtonStyle)
				this.ButtonStyle.CopyFrom(sourceAddNewBox.ButtonStyle);

			this.View = sourceAddNewBox.View;
			// Hidden goes through its guarded setter, so a visible source may not make this box
			// visible when the layout is read-only.
			this.Hidden = sourceAddNewBox.Hidden;
			this.Prompt = sourceAddNewBox.Prompt;
			this.Location = sourceAddNewBox.Location;

			return this;
		}

		/// 
		/// This overload exists to disable the default behavior of the ToString() method, allowing DataBind expressions 
		/// for this object's sub-properties to work properly.
		/// 
		/// An empty string
		public override string ToString( )
		{
			// ignore the property value of this object
			// use [serializable] subobjects to customize output
			// of this object in the codegenerated InitializeComponent

			// default behavior of ToString() is to output "[objectname]"
			// but this breaks intellisense on the ?[#]! syntax because
			// it sees the "[" character

			// if you do not override ToString() and only expose properties
			// of this object for the designer, return String.Empty here.
			return "";
		}

		#region ViewState management

		/// 
		/// INTERNAL METHOD - DO NOT USE.  Capture any changes to the properties of this object.
		/// 
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override void TrackViewState()
		{
			base.TrackViewState();
			// Only an existing style is tracked; a style created later picks up tracking from its
			// constructor.
			if ( this.HasButtonStyle )
				((IStateManager)this.ButtonStyle).TrackViewState();
		}

		/// 
		/// INTERNAL METHOD - DO NOT USE. Load view state.
		/// 
		/// saved viewstate
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override void LoadViewState(object savedState)
		{
			object[] allStates = null;
			object ourViewState = null;

			if ( savedState != null )
			{
				// The saved state is the two-slot array from SaveViewState: slot 0 holds the base
				// state and slot 1 holds the button style state.
				allStates = (object[])savedState;

				if ( allStates.Length != 2 )
					throw new ArgumentException( SR.GetString("LE_InvalidViewstate"));

				ourViewState = allStates[0];
			}

			// The base state is loaded even when savedState is null, so the base class still
			// receives its null state.
			base.LoadViewState( ourViewState );

			if ( allStates != null )
			{
				// Reading ButtonStyle here creates the style when only style state was saved.
				if ( allStates[1] != null )
					((IStateManager)this.ButtonStyle).LoadViewState( allStates[1] );
			}
		}

		/// 
		/// INTERNAL METHOD - DO NOT USE. Save view state.
		/// 
		/// an object containing the information that should be saved
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override object SaveViewState()
		{
			object[] allStates = null;

			object baseState = null;
			object styleState = null;

			baseState = base.SaveViewState();

			if ( this.HasButtonStyle )
				styleState = ((IStateManager)this.ButtonStyle).SaveViewState();

			// Returns null when neither part changed, which keeps nothing for this box in page
			// view state.
			if (baseState != null || styleState != null)
			{
				allStates = new object[2];

				allStates[0] = baseState;
				allStates[1] = styleState;
			}

			return allStates;
		}
		#endregion //ViewState management

		#region Enterprise Data Services Support

		[EditorBrowsable( EditorBrowsableState.Never), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden), Browsable( false )]
		public override bool HasChanges
		{
			get
			{ 
				// The button style counts only if it exists, and the check avoids creating one.
				return base.HasChanges ||
					( this.HasButtonStyle && this.ButtonStyle.HasChanges ) ;
			}
		}
			
		/// 
		/// Records the current propeties of the grid/band/object in a backup property so it may be re-used.
		/// 
		[EditorBrowsable( EditorBrowsableState.Never)]
		public override void CreateBackup( )
		{
			base.CreateBackup( );
	
			// Backup, Commit and Rollback touch the button style only when it exists, so a style
			// created after a backup has nothing to roll back.
			if (this.HasButtonStyle)
				this.ButtonStyle.CreateBackup();
		}

		/// 
		/// Applies the previous backup'd property values depending on whether that group of properties has changed (Changes).
		/// 
		/// If no Backup() has been called, it does nothing
		[EditorBrowsable( EditorBrowsableState.Never)]
		public override void Commit( )
		{
			base.Commit( );
	
			if (this.HasButtonStyle)
				this.ButtonStyle.Commit();		
		}

		/// 
		/// Restores the previous backup'd properties into the current property values.
		/// 
		/// If no Backup() has been called, it does nothing
		[EditorBrowsable( EditorBrowsableState.Never)]
		public override void Rollback( )
		{
			base.Rollback( );
	
			if (this.HasButtonStyle)
				this.ButtonStyle.Rollback();		
		}
		#endregion
	}
}
