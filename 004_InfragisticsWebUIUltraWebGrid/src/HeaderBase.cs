using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Shared;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Shared.Util;
using Infragistics.WebUI.WebControls;
using Image = Infragistics.WebUI.WebControls.Image;
namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Custom type converter for the ColumnDataType class.
	/// </summary>
	internal class ColumnTypeConverter : System.ComponentModel.TypeConverter
	{
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType) 
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) 
		{
			string stringValue = value as string;
			if(stringValue != null)
			{
				// An unknown name does not fail; FromString turns it into System.String.
				return new ColumnDataType(stringValue);
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destType) 
		{
			if (destType == typeof(string))
			{
				return true;
			}
			
			if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				return true;
			}

			// Any other target type is checked through CanConvertFrom, not CanConvertTo.
			return base.CanConvertFrom(context, destType);
		}

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
		{
			if (destinationType == typeof(string))
			{
				// Gives the full type name, or an empty string when DataType is null, and
				// FromString reads that name back.
				return value.ToString();
			}
							
			if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
			{
				System.ComponentModel.Design.Serialization.InstanceDescriptor descriptor = null;

				//  to allow serialization of columns created via the VS designer
				//
				Type tColumnDataType = typeof( ColumnDataType );
				System.Reflection.ConstructorInfo ctor;

				// The designer writes a call to the public string constructor with the type name,
				// so a column type set in the designer is rebuilt in generated code.
				if ( (ctor = tColumnDataType.GetConstructor( new Type[] { typeof( string ) } )) != null )
				{
					System.Reflection.ConstructorInfo member = ctor;
					object[] args = new object[] 
					{
						value.ToString()
					};
					descriptor = new System.ComponentModel.Design.Serialization.InstanceDescriptor( member, args, false);
				}
				if ( descriptor != null )
				{
					return descriptor;
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}


	//  ColumnDataType
	//
	[TypeConverterAttribute(typeof(ColumnTypeConverter))]
	public class ColumnDataType
	{
		private Type dataType = null;

		/// <summary>
		/// The default data type is System.String.
		/// </summary>
		internal ColumnDataType()
		{
			this.dataType = ColumnDataType.FromString("System.String");
		}

		public ColumnDataType(string dataTypeName)
		{
			this.dataType = ColumnDataType.FromString(dataTypeName);
		}

		public System.Type DataType
		{
			get 
			{
				return this.dataType;
			}
			set 
			{
				this.dataType = value;
			}
		} 

		#region Overloaded operators

		/// <summary>
		/// Lets a System.Type be assigned where a ColumnDataType is expected. The null check in
		/// ToString covers a null type assigned this way.
		/// </summary>
		public static implicit operator ColumnDataType( System.Type type )
		{
			ColumnDataType cdt = new ColumnDataType();
			cdt.DataType = type;
			return cdt;
		}

		/// <summary>
		/// Reads DataType from the argument with no null check.
		/// </summary>
		public static implicit operator System.Type( ColumnDataType columnDataType )
		{
			return columnDataType.DataType;
		}
		#endregion //Overloaded operators

		public override string ToString()
		{
			if(this.DataType == null)
				return "";
			else
				return this.DataType.ToString();
		}

		/// <summary>
		/// Returns the System.Type equivalent of datType or System.String as a default.
		/// </summary>
		/// <param name="stringType">Name of the datatype</param>
		/// <returns>Datatype equivalent</returns>
		public static System.Type FromString( string stringType )
		{
			// Only the listed framework type names are recognized. Any other name, null included,
			// gives System.String.
			System.Type dataType = typeof( System.String );

			switch( stringType )
			{
				case( "System.SByte" ):
					dataType = typeof( System.SByte );
					break;
				case( "System.Int16" ): 
					dataType = typeof( System.Int16 );
					break;
				case( "System.Int32" ): 
					dataType = typeof( System.Int32 );
					break;
				case( "System.Int64" ): 
					dataType = typeof( System.Int64 );
					break;
				case( "System.Byte" ): 
					dataType = typeof( System.Byte );
					break;
				case( "System.UInt16" ): 
					dataType = typeof( System.UInt16 );
					break;
				case( "System.UInt32" ): 
					dataType = typeof( System.UInt32 );
					break;
				case( "System.UInt64" ): 
					dataType = typeof( System.UInt64 );
					break;
				case( "System.Single" ): 
					dataType = typeof( System.Single );
					break;
				case( "System.Double" ): 
					dataType = typeof( System.Double );
					break;
				case( "System.Decimal" ): 
					dataType = typeof( System.Decimal );
					break;
				case( "System.Boolean" ): 
					dataType = typeof( System.Boolean );
					break;
				case( "System.Char" ): 
					dataType = typeof( System.Char );
					break;
				case( "System.Object" ): 
					dataType = typeof( System.Object );
					break;
				case( "System.DateTime" ): 
					dataType = typeof( System.DateTime );
					break;
				case( "System.Guid" ):
					dataType = typeof( System.Guid );
					break;
			}

			return dataType;
		}
	}

	/// <summary>
	/// Base class for the UltraWebGrid header object.
	/// </summary>
	/// <remarks>UltraWebGrid header objects inherit from the HeaderBase class. 
	/// Its primary use is as a base class for the UltraGridBand.Header, 
	/// UltraGridColumn.Header, and UltraGridGroup.Header classes. HeaderBase provides a common set of 
	/// properties which provide caption and header image information as described above. Additional, 
	/// overrideable methods in the HeaderBase class method provide rendering and style merging management 
	/// functions used when the grid renders. For any internal work in classes derived from the HeaderBase 
	/// class, such as for use on custom server controls or components, these methods provide end-to-end 
	/// header management on your behalf.	</para>
	///	<example>
	///		<para>
	///		[C#] - Change all headers with column span to dashed borders.
	///		</para>
	///		<code>
	///		protected void Page_Load(Object Src, EventArgs E)
	///		{
	///			// Configure the UltraWebGrid
	///			GridUtilities.ConfigInitialDataUltraWebGrid(UltraWebGrid1);
	///			UltraWebGrid1.Bands[0].Columns.FromKey("Tag").HeadingStyle.BorderStyle = BorderStyle.Dashed;
	/// 		if(Page.IsPostBack)
	///			{
	///				// Set the captions for the groups
	///				if(UltraWebGrid1.Bands[0].Columns.FromKey("Tag").Hidden == true)
	///				{
	///					UltraWebGrid1.Bands[0].HeaderLayout.Clear();
	///				}
	///				else
	///				{
	///					UltraWebGrid1.Bands[0].HeaderLayout.Add("Miscellaneous");
	///					UltraWebGrid1.Bands[0].HeaderLayout.Add("State");
	///					UltraWebGrid1.Bands[0].HeaderLayout.Add("Salesperson");
	///					UltraWebGrid1.Bands[0].HeaderLayout.FromKey("Miscellaneous").Columns.Add(UltraWebGrid1.Bands[0].Columns.FromKey("Tag"));
	///					UltraWebGrid1.Bands[0].HeaderLayout.FromKey("State").Columns.Add(UltraWebGrid1.Bands[0].Columns.FromKey("City"));
	///					UltraWebGrid1.Bands[0].HeaderLayout.FromKey("State").Columns.Add(UltraWebGrid1.Bands[0].Columns.FromKey("Region"));
	///					UltraWebGrid1.Bands[0].HeaderLayout.FromKey("State").Columns.Add(UltraWebGrid1.Bands[0].Columns.FromKey("PostalCode"));
	///					UltraWebGrid1.Bands[0].HeaderLayout.FromKey("Salesperson").Columns.Add(UltraWebGrid1.Bands[0].Columns.FromKey("SalesPerson"));
	///				}
	///
	///				// Loop through each header in the Miscellaneous header group
	///				foreach(UltraGridHeader groupHeader in UltraWebGrid1.Bands[0].HeaderLayout.FromKey("Miscellaneous").Headers)
	///				{
	///					// If the colSpan is greater than 1, change the border to dash
	///					if(groupHeader.ColSpan &gt; 1)
	///					{
	///						groupHeader.BorderStyle = BorderStyle.Dashed;
	///					}
	///					else
	///					{
	///						// Find group is only showing single header - reset border to Solide.
	///						groupHeader.BorderStyle = BorderStyle.Solid;
	///					}
	///				}
	///			}
	/// 	}
	///		</code>
	/// </example>
	/// </remarks>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class HeaderBase: KeyedObjectBase, IStateManager, IProvideImageDirectoryResolution
	{

		/// <summary>
		/// Header span counts start at one. An origin of -1 marks a position not yet assigned.
		/// </summary>
		internal int spanX = 1;
		internal int origX = -1; 
		internal int spanY = 1;

		/// <summary>
		/// Must equal the number of slots SaveViewState writes and LoadViewState reads.
		/// </summary>
		private const int expectedViewStateLength = 5;

		private UltraGridBand	band	=	null;
		private UltraGridColumn column	=	null;
		private GridItemStyle	style	=	null;
		private GridItemStyle	styleMerged =	null;
		internal GridItemStyle	selectedStyle	=	null;
		private GridItemStyle	selectedStyleMerged	=	null;
		internal RowLayoutColumnInfo rowLayoutColumnInfo = null;


		#region Constructors

		public HeaderBase()
		{
			// The image takes the tracking flag at the time of construction; this constructor
			// never starts tracking itself.
			this.headerBaseImage = new Image( this, this.IsTrackingViewState );

		}

        public HeaderBase( bool bTrack )
        {
            // Tracking starts before the image is built, and the image receives the same flag, so
            // both begin in the same state.
            if ( bTrack )
            {
                ( (IStateManager)this ).TrackViewState();
            }
            
            this.headerBaseImage = new Image( this, bTrack );
        }

		#endregion //Constructors
        
        #region Image

        private Image      headerBaseImage;
        /// <summary>
        /// Gets the <see cref="Image"/> for the header.
        /// </summary>
        [LocalizedDescription("LD_HeaderBase_P_Image")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [PersistenceMode( PersistenceMode.InnerProperty )]
        public virtual Image Image
        {
            get
            {
                return this.headerBaseImage;
            }
        }

        #endregion // Image

		#region Band

		internal UltraGridBand Band
		{
			// A column header always takes its band from the column; the stored band field is used
			// only when no column is set.
			get
			{
				if (this.column != null)
					return this.column.Band;
				else
					return band;
			}
			set
			{
				band = value;
			}
		}

		#endregion //Band

        #region Title

        /// <summary>
        /// Gets or sets the caption displayed in the tooltip as the mouse hovers over the header</summary>
        /// <remarks>
        /// <p class="body">The <b>Title</b> property is used to specify the text of 
        /// a tooltip which will be displayed when the mouse pointer hovers over this header cell of the 
        /// grid. A tooltip is a small yellow rectangle with a thin black border which appears when you hover 
        /// over the header cell, and disappears when you move off the cell.</p> 
        /// <p class="body">This text, also known as the hint, can be specific to a particular header. 
        /// By default, this property is an empty string which means that no hint is shown.</p> 
        /// <p class="body">Suppose you have a column called "Shipping Address". 
        /// You might set the Title property to "Enter recipient's shipping address". While an end-user is 
        /// viewing a list of orders with shipping information, if the mouse hovers over the Shipping Address header, 
        /// she will see the string "Enter recipient's shipping address" yellow text floating on her, 
        /// providing instructions or just more information.</p> 
        /// <p class="body">You can think of the hint as a small, context-specific piece of documentation that 
        /// will appear automatically when your application executes. Chart Controls distribute information about 
        /// themselves using hints. For example the Ultra WinMaskedEditControl uses hints to describe 
        /// complex masking formats via hints in its toolbox icons.</p> 
        /// </remarks>
        /// <example>
        ///		<para>
        ///		[C#] - Set the caption and title for a band.
        ///		</para>
        ///		<code>
        ///		UltraWebGrid1.Bands[0].Header.Caption = "My band caption";
        ///		UltraWebGrid1.Bands[0].Header.Title = "My band title (tooltip)";
        ///		</code>
        /// </example>
        [LocalizedDescription("LD_HeaderBase_P_Title")]
        [DefaultValue(null)]
        [Localizable(true)]
        [NotifyParentProperty(true)]
        public string Title
        {
            get
            {
                return this.ViewState["Title"] as string;
            }
            set
            {
                this.ViewState[ "Title" ] = value;
            }
        }
        #endregion //Title

		#region Caption

		/// <summary>
		/// Returns or sets the caption associated with this object. This caption will be 
		/// rendered into the header text for a column and the header text for the 
		/// group row/cell, even if no groups have been created.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Caption</b> property is the text that is displayed in the 
		/// grid's header when the header is rendered. For example, if the first header in a grid 
		/// is named "Firstname", setting the Caption to "The First Name", gives the header "The 
		/// First Name"</p>
		/// </remarks>
		/// <example>
		///		<para>
		///		[C#] - Change the captions in the grid band headers based a some condition. In this case 
		///		the whether or not a column named "Tag" is missing from the record set.
		///		</para>
		///		<code>
		///		if(Page.IsPostBack)
		///		{
		///			// Set the captions for the groups
		///			if(UltraWebGrid1.Bands[0].Columns.FromKey("Tag").Hidden)
		///			{
		///				UltraWebGrid1.Bands[0].HeaderLayout.Clear();
		///			}
		///			else
		///			{
		///				UltraWebGrid1.Bands[0].HeaderLayout.Add("Miscellaneous");
		///				UltraWebGrid1.Bands[0].HeaderLayout.Add("State");
		///				UltraWebGrid1.Bands[0].HeaderLayout.Add("Salesperson");
		///				UltraWebGrid1.Bands[0].HeaderLayout.FromKey("Miscellaneous").Columns.Add(UltraWebGrid1.Bands[0].Columns.FromKey("Tag"));
		///				UltraWebGrid1.Bands[0].HeaderLayout.FromKey("State").Columns.Add(UltraWebGrid1.Bands[0].Columns.FromKey("City"));
		///				UltraWebGrid1.Bands[0].HeaderLayout.FromKey("State").Columns.Add(UltraWebGrid1.Bands[0].Columns.FromKey("Region"));
		///				UltraWebGrid1.Bands[0].HeaderLayout.FromKey("State").Columns.Add(UltraWebGrid1.Bands[0].Columns.FromKey("PostalCode"));
		///				UltraWebGrid1.Bands[0].HeaderLayout.FromKey("Salesperson").Columns.Add(UltraWebGrid1.Bands[0].Columns.FromKey("SalesPerson"));
		///			}
		///
		///			// Loop through each header in the Miscellaneous header group
		///			foreach(UltraGridHeader hdr in UltraWebGrid1.Bands[0].HeaderLayout.FromKey("Miscellaneous").Headers)
		///			{
		///				// Change the caption
		///				hdr.Caption = "Other Stuff";
		///			}
		///
		///			// Loop through each header in the State header group
		///			foreach(UltraGridHeader hdr in UltraWebGrid1.Bands[0].HeaderLayout.FromKey("State").Headers)
		///			{
		///				// Change the caption
		///				hdr.Caption = "Location";
		///			}
		///
		///			if(UltraWebGrid1.Bands[0].Columns.FromKey("Tag").Hidden == false)
		///			{
		///				// Loop through each header in the Salesperson header group
		///				foreach(UltraGridHeader hdr in UltraWebGrid1.Bands[0].HeaderLayout.FromKey("Salesperson").Headers)
		///				{
		///					// Change the caption
		///					hdr.Caption = "Sales Associate";
		///				}
		///			}
		///		}
		///		</code>
		/// </example>
		[LocalizedDescription("LD_HeaderBase_P_Caption")]
		[DefaultValue(null)]
		[Localizable(true)]
		[NotifyParentProperty(true)] 
		public string Caption
		{
			get
			{
				object tempObject = this.ViewState[ "Caption" ];
				if ( tempObject != null )
					return (string)tempObject;
                return null;
			}
			set
			{
                this.ViewState[ "Caption" ] = value;
			}
		}

		#endregion //Caption

		#region Column

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridColumn Column
		{
			get
			{
				return this.column;
			}
		}

		protected internal virtual void SetColumn(UltraGridColumn column)
		{
			this.column = column;
			
			// A header attached to a column that is already tracking must track too, or settings
			// made after attaching would not survive a postback.
			if (((IStateManager)column).IsTrackingViewState)
				this.TrackViewState();
		}

        #endregion //Column

        #region HasStyle

        /// <summary>
		/// Returns whether a style object exists yet..(returns true
        /// once the Style property has been accessed)
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStyle
		{
			get
			{
				return this.style != null;
			}
		}

		#endregion //HasStyle

		#region HasImage

		/// <summary>
		/// Returns whether an image was specified for this header.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasImage
		{
			get
			{
				return this.Image != null && !string.IsNullOrEmpty( this.Image.Url );
			}
		}

		#endregion //HasImage

		#region HasSelectedStyle

		/// <summary>
		/// Returns whether a style object exists yet..(returns true
		/// once the Style property has been accessed)
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedStyle
		{
			get
			{
				return this.selectedStyle != null;
			}
		}

		#endregion //HasSelectedStyle

		#region Key

		/// <summary>
		/// Returns or sets the unique key referencing an object in a collection. Typically this key 
		/// corresponds to the DataField item that is bound to the grid or a column or band within the grid.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>Key</b> propery to provide access into collections by key value.
		/// See the collection class' Item method for details on how this might be accomplished as the
		/// default property for a collection is the Item property.</p>
		/// </remarks>
		[LocalizedDescription("LD_HeaderBase_P_Key")]
		public override string Key
		{
			get
			{
				object tempObject = this.ViewState[ "Key" ];
				// With no stored key, a column header falls back to its column's key. A header
				// with neither a stored key nor a column returns null.
				if ( tempObject == null)
				{
					if (this.Column == null)
						return null;
					else
						return this.Column.Key;
				}
				else
					return tempObject as string;
			}
			set
			{
                this.ViewState[ "Key" ] = value;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override bool ShouldSerializeKey()
        {
            // Only a stored, non-empty key that differs from the column key is written by the
            // designer, since an equal key is restored through the Key fallback.
            string key = this.ViewState[ "Key" ] as string;
            if ( key == null )
                return false;
            if ( key.Length == 0 )
                return false;
            if ( this.column != null && this.column.Key == key )
                return false;
            return true;
        }

		#endregion //Key

		#region Style

		/// <summary>
		/// Returns or sets the <see cref="GridItemStyle">GridItemStyle</see> object that controls the 
		/// style of the header.</summary>
		/// <remarks>
		/// <p class="body">In order to be as efficient as possible in terms of memory, several
		/// Infragistics WebUI grid objects share a <b>Style</b> object with similar properties. For example, 
		/// the UltraGridBand class and the UltraGridColumn class both possess a <b>Style</b> property, 
		/// and they each are of the same type, the <see cref="GridItemStyle"/> object. Understanding when 
		/// and how the properties of the <b>Style</b> object are applied is very important when learning how 
		/// to format captions and cells in HTML.</p>
		///	<p class="note"><b>Note</b>: How the grid resolves the many properties for <b>Style</b> is a complicated 
		/// subject and not one that will be covered completely here. For complete information please see the
		/// Concepts topic entitled "Style Property Resolution".
		/// </p>
		/// Out of the box, the UltraWebGrid will render a very basic appearance. This appearance was 
		/// chosen to allow the application to contain the most efficient cascading style sheets (CSS) 
		/// declarations possible.
		///	<p class="body">The UltraWebGrid has been designed to work with CSS by minimizing the CSS 
		/// declarations that appear in the page whenever possible. For example, while the Style object, 
		/// when rendered, may contain multiple style declarations, only 
		/// those that are not directly assigned to HTML elements (those that cannot be represented in CSS) 
		/// actually appear as attributes in &lt;TR&gt;, &lt;TD&gt;, and &lt;TABLE&gt; tags. 
		/// Declarations that actually appear in the markup are always direct 
		/// declarations. Indirectly declared style properties (such as those set via a style sheet class) 
		/// will not appear as element attributes.</p>
		/// <p class="body">By default, the Style object will only contain and or render those properties 
		///	explicitly set. This allows you to control the size of the pages HTML while limiting your output 
		///	to the minium number of declarations possible. Using style sheet 
		///	classes, you can override the appearance of the grid and obtain an optimum appearance</p>
		/// <p class="body">The UltraGridBand class has the following <b>Style</b> objects:
		/// <ul>
		/// <li><see cref="UltraGridBand.FooterStyle">FooterStyle</see></li>
		/// <li><see cref="UltraWebGrid.GridView.RowStyle">RowStyle</see></li>
		/// <li><see cref="UltraWebGrid.GridView.RowSelectorStyle">RowSelectorStyle</see></li>
		/// <li><see cref="UltraWebGrid.GridView.RowExpanderStyle">RowExpanderStyle</see></li>
		/// <li><see cref="UltraGridBand.RowSelectorStyleDefault">RowSelectorStyleDefault</see></li>
		/// <li><see cref="UltraGridBand.HeaderStyle">HeaderStyle</see></li>
		/// <li><see cref="UltraGridBand.SelectedRowStyleDefault">SelectedRowStyleDefault</see></li>
		/// <li><see cref="UltraGridBand.AltRowStyleDefault">AltRowStyleDefault</see></li>
		/// <li><see cref="UltraGridBand.RowExpanderStyleDefault">RowExpanderStyleDefault</see></li>
		/// </ul>
		/// </p> 
		/// <p class="body">The UltraGridColumn class has the following <b>Style</b> objects:
		/// <ul>
		/// <li><see cref="UltraGridColumn.Style">Style</see></li>
		/// <li><see cref="UltraGridColumn.SelectedCellStyle">SelectedCellStyle</see></li>
		/// <li><see cref="UltraGridColumn.HeadingStyle">HeaderStyle</see></li>
		/// <li><see cref="UltraGridColumn.FooterStyle">FooterStyle</see></li>
		/// </ul>
		/// </p> 
		/// </remarks>
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[LocalizedDescription("LD_HeaderBase_P_Style")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		public GridItemStyle Style
		{
			get
			{
				if (this.style == null)
				{
					// A style created lazily after tracking began is told to track, so its later
					// changes are saved.
					this.style = new GridItemStyle(this.IsTrackingViewState);
				}
				return this.style;
			}
			set
			{
				this.style = value;
			}
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal virtual GridItemStyle StyleMerged
		{
			get
			{
				// The merged style is built once and cached. Later changes to Style or the band
				// style are not seen until StyleMerged is reset to null.
				if (this.styleMerged == null)
				{
					this.styleMerged = new GridItemStyle();

					if (this.HasStyle)
					{
						// The header's own settings are copied first. MergeWith then fills in only
						// what the header leaves unset, so the header wins over the band.
						this.styleMerged.CopyFrom(this.Style);
					}

					if (this.Band != null && this.Band.Layout.MergeStyles)
					{
						// Merging happens only when the band layout asks for it; otherwise the
						// merged style holds just the header's own values.
						this.styleMerged.MergeWith(this.Band.HeaderStyleMerged);
						// The height value from the band header style is merged in a second,
						// separate call.
						this.styleMerged.MergeWith(this.Band.HeaderStyleMerged, "height");
					}
				}

				return this.styleMerged;
			}
			set
			{
				this.styleMerged = value;
			}
		}

		#endregion //Style

		#region SelectedStyle

		/// <summary>
		/// Returns or sets the style object that controls the 
		/// style of the header cell when that header cell is the Activecell.</summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_HeaderBase_P_SelectedStyle")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue(null)]
		public GridItemStyle SelectedStyle
		{
			get 
			{
				if(this.selectedStyle == null)
				{
					this.selectedStyle = new GridItemStyle(this.IsTrackingViewState);
				}
				return this.selectedStyle;
			}
			set 
			{
				this.selectedStyle	= value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle SelectedStyleMerged
		{
			get
			{
				// Cached like StyleMerged. Here the band is reached only through Column, so band
				// and group headers with no column get no band selected style.
				if (this.selectedStyleMerged == null)
				{
					this.selectedStyleMerged = new GridItemStyle();

					if (this.HasSelectedStyle)
					{
						this.selectedStyleMerged.CopyFrom(this.SelectedStyle);
					}

					if (this.Column != null && this.Column.Band.Layout.MergeStyles)
					{
						this.selectedStyleMerged.MergeWith(this.Column.Band.SelectedHeaderStyleMerged);
					}
				}

				return this.selectedStyleMerged;
			}
			set
			{
				this.selectedStyleMerged = value;
			}
		}
		#endregion //SelectedStyle

		#region RowLayoutColumnInfo
        /// <summary>
		/// Returns an object containing the Layout details of the header when the grid
		/// has <see cref="Infragistics.WebUI.UltraWebGrid.UltraWebGrid.DisplayLayout"/>.<b>RowLayoutStyle</b> = "GridAndLayout" or Layout.</summary>
		/// <remarks>
		/// <p class="body">When the grid is in GridAndLayout or Layout mode you can 
		///	exert fine grain control over where each columns header is rendered using the 
		///	RowLayoutColumnInfo object. This object should be treated in the same manner that
		///	the bands <see cref="UltraGridBand.RowLayoutColumnInfo"/>.</p>
		/// </remarks>
        [DefaultValue(null)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [LocalizedDescription("LD_HeaderBase_P_RowLayoutColumnInfo")]
        [NotifyParentProperty(true)]
		public RowLayoutColumnInfo RowLayoutColumnInfo
		{
			get 
			{
				if (this.rowLayoutColumnInfo == null)
				{
					// Created on first access. If the header is already tracking, the new object
					// tracks as well so its changes persist.
					this.rowLayoutColumnInfo = new RowLayoutColumnInfo();

					if (this.IsTrackingViewState)
						((IStateManager)this.rowLayoutColumnInfo).TrackViewState();
				}

				return this.rowLayoutColumnInfo;
			}
			set 
			{
				this.rowLayoutColumnInfo = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasRowLayoutColumnInfo
		{
			get 
			{
				return this.rowLayoutColumnInfo != null;
			}
		}
	
		#endregion //RowLayoutColumnInfo

		#region ToString

		/// <summary>
		/// A header always shows as an empty string, for example in property grids.
		/// </summary>
		public override string ToString()
		{
			return String.Empty;
		}
		#endregion //ToString
		
		#region Reset

		public virtual void Reset()
		{
			// Dropping the bag clears Caption, Title and Key at once. Layout info and image are
			// left as they are.
			this._viewState     = null;
			this.style          = null;
			this.selectedStyle  = null;
		}

		#endregion //Reset

		#region CopyFrom

		public virtual HeaderBase CopyFrom( HeaderBase source )
		{
			// Copying onto itself returns at once, since resetting the styles first would wipe the
			// source.
			if( source == this )
				return this;

			this.Caption			= source.Caption;
            this.Title              = source.Title;

			// The target style is cleared before copying, so values the source lacks are not left
			// behind. When the source has no style, the target ends up empty.
			if ( this.HasStyle )
				this.Style.Reset();
			
			if ( source.HasStyle )
				this.Style.CopyFrom(source.Style);

			if ( this.HasSelectedStyle )
				this.SelectedStyle.Reset();
			
			if ( source.HasSelectedStyle )
				this.SelectedStyle.CopyFrom(source.SelectedStyle);

			// Layout info and image are copied only when the source has them; otherwise the target
			// keeps its own values.
			if (source.HasRowLayoutColumnInfo)
				this.RowLayoutColumnInfo.CopyFrom(source.RowLayoutColumnInfo);

			if (source.HasImage)
			{
				Infragistics.WebUI.WebControls.Image dstImage = this.Image;
				Infragistics.WebUI.WebControls.Image srcImage = source.Image;

				dstImage.AlternateText	= srcImage.AlternateText;	
				dstImage.Height			= srcImage.Height;			
				dstImage.Width			= srcImage.Width;			
				dstImage.Url			= srcImage.Url;				
			}
			return this;
		}
		#endregion //CopyFrom

		#region Rendering Methods

		internal virtual void Render(GridRendererBase renderer)
		{
			// no implementation for the base class
		}

		internal virtual void Render(StringBuilder r, GridRendererBase renderer, string indent)
		{
			// no implementation for the base class
		}

		#endregion // Rendering Methods

		#region SetDirty

		internal void SetDirty( )
		{
			// Marks every stored entry dirty so the whole bag is written out by the next
			// SaveViewState, not just values changed since tracking began. With no bag there is
			// nothing to mark.
			if ( null != this._viewState )
			{
				ICollection collection = this._viewState.Keys;
				
				foreach ( string key in collection )
					this._viewState.SetItemDirty( key, true );
			}
		}

		#endregion // SetDirty

		#region ViewState
        
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected System.Web.UI.StateBag ViewState
		{
			get
			{
				if (this._viewState == null)
				{
					this._viewState = new StateBag(false);
					// A bag created after tracking began must track at once; otherwise values set
					// on it would not be marked dirty and would be lost on the next postback.
					if (this._isTrackingViewState)
						((IStateManager)this._viewState).TrackViewState();
				}

				return this._viewState;
			}
		}

        private bool _isTrackingViewState = false;
        private StateBag _viewState = null;

		protected bool IsTrackingViewState
		{
			get {return this._isTrackingViewState;}
			set {this._isTrackingViewState = value;}
		}

		bool IStateManager.IsTrackingViewState
		{
			get {return this._isTrackingViewState;}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected virtual void LoadViewState( object savedState )
		{
			if (savedState == null)
				return;

			object[] state = (object[])savedState;
			// The saved state is always a five-slot array in a fixed order: own bag, Style,
			// SelectedStyle, RowLayoutColumnInfo, Image. Any other length means the data did not
			// come from SaveViewState, so loading stops with an exception rather than misreading
			// slots.
			if (state.Length != expectedViewStateLength)
				throw new System.ArgumentException(SR.GetString("LE_InvalidViewstate"));

			if (state[0] != null)
				((IStateManager)this.ViewState).LoadViewState(state[0]);

			// Reading Style or SelectedStyle here creates the style object on demand, so after a
			// load HasStyle is true even if the style was never touched on this request.
			if (state[1] != null)
				((IStateManager)this.Style).LoadViewState(state[1]);

			if (state[2] != null)
				((IStateManager)this.SelectedStyle).LoadViewState(state[2]);

			if (state[3] != null)
				((IStateManager)this.RowLayoutColumnInfo).LoadViewState(state[3]);

			if (state[4]!=null)
				((IStateManager)this.Image).LoadViewState(state[4]);
		}

		void IStateManager.LoadViewState(object savedState)
		{
			this.LoadViewState(savedState);
		}

        protected virtual object SaveViewState()
		{
			// Slots may be null when a part was never created or has no changes. LoadViewState
			// skips null slots, so the order here must match the indexes there.
			object baseState = null;
			object style = null;
			object selectedStyle = null;
			object rowLayoutColumnInfo = null;
			object HeaderBaseImageState = null;

			if (this._viewState != null)
				baseState = ((IStateManager)this._viewState).SaveViewState();
			if (this.HasStyle)
				style = ((IStateManager)this.Style).SaveViewState();
			if (this.HasSelectedStyle)
				selectedStyle = ((IStateManager)this.SelectedStyle).SaveViewState();
			if (this.HasRowLayoutColumnInfo)
				rowLayoutColumnInfo = ((IStateManager)this.RowLayoutColumnInfo).SaveViewState();

			// The image is created in both constructors, so it is saved without a presence check.
			HeaderBaseImageState = ((IStateManager)this.Image).SaveViewState();

			// Returns null when every slot is null, so a header with nothing changed adds nothing
			// to the page state. LoadViewState accepts that null and returns early.
			if (baseState != null || style != null || selectedStyle != null || rowLayoutColumnInfo != null || HeaderBaseImageState != null)
				return new object[] {baseState,
										style,
										selectedStyle,
										rowLayoutColumnInfo,
										HeaderBaseImageState};
			else
				return null;
		}

		object IStateManager.SaveViewState()
		{
			return this.SaveViewState();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        protected virtual void TrackViewState()
		{
			// The flag is set first so any style, bag or layout info created later starts tracking
			// through IsTrackingViewState. Parts that already exist are switched on one by one
			// below.
			this._isTrackingViewState = true;
			if (this._viewState != null)
				((IStateManager)this._viewState).TrackViewState();
			if (this.HasStyle)
				((IStateManager)this.Style).TrackViewState();
			if (this.HasSelectedStyle)
				((IStateManager)this.SelectedStyle).TrackViewState();
			if (this.HasRowLayoutColumnInfo)
				((IStateManager)this.RowLayoutColumnInfo).TrackViewState();
			if (this.Image != null)
				((IStateManager)this.Image).TrackViewState();
		}

		void IStateManager.TrackViewState()
		{
			this.TrackViewState();
		}

		#endregion //ViewState

		#region IProvideImageDirectoryResolution Implementation

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string ImageDirectory
		{
			// Returns the directory as configured, while ImageDirectoryResolved runs it through
			// the client script resolver. Both give an empty string when there is no band or grid.
			get { return (this.Band != null && this.Band.Grid != null) ? this.Band.Grid.DisplayLayout.ImageUrls.ImageDirectory : string.Empty; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string ImageDirectoryResolved
		{
			get
			{
				return (this.Band != null && this.Band.Grid != null) 
					? ClientScript.ResolveImageDirectory(this.Band.Grid.DisplayLayout.ImageUrls.ImageDirectory, this.Band.Grid) 
					: "";
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		string IProvideImageDirectoryResolution.ResolveImageUrl( string url )
		{
			// Empty URLs, and headers with no band or grid, are returned unchanged because there
			// is no image directory to resolve against.
			if ( string.IsNullOrEmpty( url ) || this.Band == null || this.Band.Grid == null )
				return url;

			string imageDirectory = this.Band.Grid.DisplayLayout.ImageUrls.ImageDirectory;
			string imageUrl = url;

			char firstChar = imageUrl[ 0 ];
			// Paths starting with '~' or '.' are app-relative or relative already, so they skip
			// the image directory and go straight to ResolveUrl.
			if ( !string.IsNullOrEmpty( imageDirectory ) && firstChar != '~' && firstChar != '.' )
			{
				imageDirectory = ClientScript.ResolveImageDirectory( imageDirectory, this.Band.Grid );
				// Backslashes become slashes and one leading slash is dropped, so "\\img\\a.gif"
				// joins the directory as "img/a.gif".
				imageUrl       = url.Replace( "\\", "/" );
				if ( imageUrl[ 0 ] == '/' )
					imageUrl = imageUrl.Substring( 1 );

				return imageDirectory + imageUrl;
			}

			return ClientScript.ResolveUrl( url, this.Band.Grid );
		}

		#endregion //IProvideImageDirectoryResolution Implementation, ResolveImageUrl method
	}
}
