using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum ConversionDirection
	{
		OwnerToEditor,
		EditorToOwner
	}

	/// <summary>
	/// Editor properties whose change is announced through NotifyPropChange.
	/// </summary>
	public enum PropertyIds
	{
		UnderlineLinks,
		ShowTitleToolTips
	}

	/// <summary>
	/// What an editor asks of the one that embeds it (a grid cell, a control): the value, the
	/// control, a graphics to measure with, borders, padding and appearance.
	/// </summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		public abstract object GetValue( object ownerContext );

		public abstract Control GetControl( object ownerContext );

		/// <summary>
		/// The context handed to user code in events; by default the owner context itself.
		/// </summary>
		public virtual object GetExternalContext( object ownerContext )
		{
			return ownerContext;
		}

		/// <summary>
		/// A graphics for measuring, from the owner's control; null when it has no handle yet.
		/// Release it with ReleaseCachedGraphics.
		/// </summary>
		public virtual Graphics GetCachedGraphics( object ownerContext )
		{
			Control control = this.GetControl( ownerContext );
			return control != null && control.IsHandleCreated ? control.CreateGraphics() : null;
		}

		public virtual void ReleaseCachedGraphics( Graphics graphics )
		{
			if ( graphics != null )
				graphics.Dispose();
		}

		public virtual UIElementBorderStyle GetBorderStyle( object ownerContext )
		{
			return UIElementBorderStyle.None;
		}

		/// <summary>
		/// Space left free on each side inside the borders; Empty leaves the editor's default.
		/// </summary>
		public virtual Size GetPadding( object ownerContext )
		{
			return Size.Empty;
		}

		public virtual bool IsEnabled( object ownerContext )
		{
			return true;
		}

		/// <summary>
		/// Merges the owner's appearance for the requested properties, clearing their flags.
		/// </summary>
		public virtual void ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}
	}

	/// <summary>
	/// An editor that renders (and may edit) an owner's value through elements it creates.
	/// </summary>
	public abstract class EmbeddableEditorBase
	{
		private EmbeddableEditorOwnerBase defaultOwner;
		private EmbeddableUIElementBase elementBeingEdited;
		private object value;

		protected EmbeddableEditorBase( EmbeddableEditorOwnerBase defaultOwner )
		{
			this.defaultOwner = defaultOwner;
		}

		/// <summary>
		/// Raised with the PropertyIds name when a setting of the editor changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		public EmbeddableEditorOwnerBase DefaultOwner
		{
			get { return this.defaultOwner; }
		}

		public EmbeddableUIElementBase ElementBeingEdited
		{
			get { return this.elementBeingEdited; }
		}

		public bool IsInEditMode
		{
			get { return this.elementBeingEdited != null; }
		}

		/// <summary>
		/// Starts editing the element's value; the editor's value is the owner's value.
		/// </summary>
		public void EnterEditMode( EmbeddableUIElementBase element )
		{
			if ( element == null )
				throw new ArgumentNullException( "element" );

			this.elementBeingEdited = element;
			this.value = element.Owner.GetValue( element.OwnerContext );
		}

		/// <summary>
		/// The value being edited; setting it repaints the element being edited.
		/// </summary>
		public virtual object Value
		{
			get { return this.value; }
			set
			{
				this.value = value;
				if ( this.elementBeingEdited != null )
					this.elementBeingEdited.DirtyChildElements();
			}
		}

		public abstract bool CanEditType( Type type );
		public abstract bool CanRenderType( Type type );
		public abstract bool CanFocus { get; }
		public abstract EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner );
		public abstract string CurrentEditText { get; }
		public abstract bool Focus();
		public abstract bool Focused { get; }
		public abstract EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner,
			object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders,
			bool isToolTip, EmbeddableUIElementBase previousElement );
		public abstract Type GetEmbeddableElementType();
		public abstract Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool borders, int maxTextWidth );
		public abstract bool IsInputKey( Keys keyData );
		public abstract bool ComparesByValue( EmbeddableEditorOwnerBase owner, object ownerContext );
		public abstract string DataValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString );

		public abstract bool IsValid { get; }

		/// <summary>
		/// Whether the edited value is valid; message tells why not.
		/// </summary>
		public virtual bool IsValidValue( out string message )
		{
			message = null;
			return true;
		}

		/// <summary>
		/// Copies the base editor's settings from the source; the base holds none besides its
		/// owner, which the copy is given when created.
		/// </summary>
		protected virtual void InitializeFrom( EmbeddableEditorBase source )
		{
		}

		protected void NotifyPropChange( PropertyIds id )
		{
			if ( this.PropertyChanged != null )
				this.PropertyChanged( this, new PropertyChangedEventArgs( id.ToString() ) );
			if ( this.elementBeingEdited != null )
				this.elementBeingEdited.DirtyChildElements();
		}

		/// <summary>
		/// Converts a value between owner and editor. No data filter is set, so the value passes
		/// unchanged.
		/// </summary>
		protected object GetDataFilteredDestinationValue( object value, ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			bool ignoreFormatString;
			string error;
			return this.GetDataFilteredDestinationValue( value, direction, out ignoreFormatString, owner, ownerContext, out error, false, false );
		}

		/// <summary>
		/// As above; with no data filter the owner's format string does not apply, so
		/// ignoreFormatString is true and there is no error.
		/// </summary>
		protected object GetDataFilteredDestinationValue( object value, ConversionDirection direction, out bool ignoreFormatString,
			EmbeddableEditorOwnerBase owner, object ownerContext, out string error, bool forDisplay, bool throwOnError )
		{
			ignoreFormatString = true;
			error = null;
			return value;
		}

		private int GetBorderWidth( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return owner != null ? UIElement.GetBorderWidth( owner.GetBorderStyle( ownerContext ) ) : 0;
		}

		/// <summary>
		/// Adds the owner's border on both sides.
		/// </summary>
		protected void AdjustSizeForOwnerBorders( EmbeddableEditorOwnerBase owner, object ownerContext, ref Size size )
		{
			int width = this.GetBorderWidth( owner, ownerContext );
			size.Width += 2 * width;
			size.Height += 2 * width;
		}

		internal static Size GetPadding( EmbeddableEditorOwnerBase owner, object ownerContext, Size defaultPadding )
		{
			Size padding = owner != null ? owner.GetPadding( ownerContext ) : Size.Empty;
			return padding.IsEmpty ? defaultPadding : padding;
		}

		/// <summary>
		/// Adds the owner's padding (or the default when it sets none) on both sides.
		/// </summary>
		protected void AdjustSizeForOwnerPadding( EmbeddableEditorOwnerBase owner, object ownerContext, ref Size size, Size defaultPadding )
		{
			Size padding = GetPadding( owner, ownerContext, defaultPadding );
			size.Width += 2 * padding.Width;
			size.Height += 2 * padding.Height;
		}
	}

	/// <summary>
	/// The element an editor renders an owner's value in.
	/// </summary>
	public abstract class EmbeddableUIElementBase : UIElement
	{
		private EmbeddableEditorOwnerBase owner;
		private EmbeddableEditorBase editor;
		private object ownerContext;
		private bool drawOuterBorders;

		protected EmbeddableUIElementBase( UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor,
			object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parent )
		{
			this.Initialize( owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		public EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner; }
		}

		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
		}

		public object OwnerContext
		{
			get { return this.ownerContext; }
		}

		/// <summary>
		/// Points the element at an owner context; its children are positioned again.
		/// </summary>
		public virtual void Initialize( EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
		{
			this.owner = owner;
			this.editor = editor;
			this.ownerContext = ownerContext;
			this.drawOuterBorders = drawOuterBorders;
			this.DirtyChildElements( false );
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return this.drawOuterBorders && this.owner != null ? this.owner.GetBorderStyle( this.ownerContext ) : UIElementBorderStyle.None; }
		}
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Base of the editors that can show buttons beside their value.
	/// </summary>
	public abstract class EmbeddableEditorButtonBase : EmbeddableEditorBase
	{
		protected EmbeddableEditorButtonBase( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}
	}
}
