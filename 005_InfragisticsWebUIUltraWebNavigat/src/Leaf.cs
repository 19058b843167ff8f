/*
 * Defines a tree of navigation leaves whose properties live in an ASP.NET StateBag, a menu item
 * subclass built on it, and the collection type that links children to parents. Each leaf holds
 * the collection that contains it (_ownerLeafs), and each collection holds its owning leaf
 * (_ownerLeaf). Parent, siblings, index, level and the hosting control are therefore worked out by
 * walking these links rather than stored. View state is saved as an object array of the state bag,
 * child collection and style, plus margin and padding when the leaf is a Node, and loading checks
 * the same layout. Changes are recorded only after TrackViewState runs, and sub-objects created
 * lazily later pick up tracking in their own getters.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Text;
using System.Xml;
using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebNavigator
{
	public abstract class Leaf : IStateManager
	{
		#region Private Variables

		/// <summary>
		/// Collection that contains this leaf; null until the leaf is added. Owner, Index, NextLeaf
		/// and PrevLeaf are all derived from it.
		/// </summary>
		internal LeafCollection _ownerLeafs = null;
		/// <summary>
		/// Child collection, null until CreateLeafs or SetNodes assigns it.
		/// </summary>
		internal LeafCollection leafsCollection;

		/// <summary>
		/// Held in a plain field and not written by SaveViewState, so it is not part of the saved
		/// view state.
		/// </summary>
		private object _dataItem;
		private Infragistics.WebUI.Shared.Style style = null;
		/// <summary>
		/// Set by TrackViewState and read when ViewState and Style are created lazily, so objects
		/// created after tracking starts also track.
		/// </summary>
		private bool IsTrackingViewState;
		/// <summary>
		/// Created on first ViewState access; while it is null, SaveViewState returns null for the
		/// whole leaf.
		/// </summary>
		private StateBag	_viewState;
		#endregion // Private Variables

		#region Constructor
		internal Leaf()
        {}


		#endregion // Constructor

		#region Public Properties

		[Browsable( false ),DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal LeafCollection Leafs 
		{
			// Reading Leafs always allocates a child collection through the abstract CreateLeafs;
			// use HasLeafs or FirstLeaf to test for children without allocating.
			get 
			{
				if( leafsCollection == null ) 
				{
					CreateLeafs( );
				}
				return leafsCollection;
			}			
		}

		internal bool HasLeafs
		{
			// False both when no collection exists and when it exists but is empty.
			get { return( leafsCollection != null && leafsCollection.Count != 0 ); }
		}


		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal Leaf Owner
		{
			get 
			{
				// The parent is the owner of the containing collection, so a top-level leaf
				// returns null whether it is detached or sits in a collection without an owner
				// leaf.
				if( _ownerLeafs != null ) 
				{
					return _ownerLeafs._ownerLeaf;
				}
				return null;
			}
		}
		#endregion // Public Properties


		#region Internal Methods
		internal void setOwnerLeafs(LeafCollection leafs)
		{
			_ownerLeafs = leafs;		
		}

		/// <summary>
		/// Walks from this leaf up through Owner and prepends "_" plus the one-based index at each
		/// level, so the root comes first. Example: a leaf at index 2, under a parent at index 0,
		/// under a top-level leaf at index 1 gives "_2_1_3". A detached leaf reports Index 0 and
		/// gives "_1".
		/// </summary>
		public string GetIdString()
		{
			string sNextId = "";
			string sId = "";
			int level = this.Level;
			for(Leaf lf = this; lf != null; lf = lf.Owner)
			{
				int x = lf.Index + 1;
				sId = "_" + x.ToString();
				sNextId = sNextId.Insert(0, sId);
			}

			return sNextId;
		}
		[Browsable( false ), DefaultValue( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool DataBound
		{
			get 
			{
				// Read-only here; only SetDataBound writes it, and a missing entry reads as false.
				object oDataBound = ViewState[ "DataBound" ];
				if( oDataBound == null ) 
				{
					return false;
				}
				return ( bool )oDataBound;
			}
		}

		internal void SetDataBound( bool dataBound )
		{
			ViewState[ "DataBound" ] = dataBound;
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), Browsable( false )]
		[DefaultValue( null ) ]
		public object DataItem
		{
			
			get { return _dataItem; }
		}

		internal void SetDataItem( object dataItem )
		{
			_dataItem = dataItem;
		}

		/// <summary>
		/// Gets/sets the path to node in data source
		/// </summary>
		[ Browsable( false ), DefaultValue( null ), NotifyParentProperty( true ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public string DataPath
		{
			get 	
			{
				// Never returns null: an unset path reads as an empty string. SetDataPath writes
				// through this setter.
				string path = ( string )ViewState[ "DataPath" ];
				if( path == null ) 
				{
					return string.Empty;
				}
				return path;
			}
			set 
			{
				ViewState[ "DataPath" ] = value;
			}
		}

		internal void SetDataPath( string dataPath )
		{
			DataPath = dataPath;
		}

		
		/// <summary>
		/// Assigns the children directly without setting each child's _ownerLeafs;
		/// LeafCollection.setReferences is what relinks them.
		/// </summary>
		internal void SetNodes( Nodes childNodes )
		{
			leafsCollection = childNodes;
		}




		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		#region Attributes	
		,NotifyParentProperty(true), DefaultValue( null ),TypeConverter( typeof( Infragistics.WebUI.Design.TagConverter ) ), LocalizedCategory("LC_Behavior")
		,LocalizedDescription("LD_PropertyObject_P_Tag")
		#endregion
		] 
		public object Tag 
		{
			// Stores any object under "tag". TagString returns it only when it is a string and
			// null otherwise.
			get { return ( ViewState[ "tag" ] ); }
			set { ViewState[ "tag" ] = ( value ); }
		}

		/// <summary>
		/// The strongly typed value for the Tag property. 
		/// </summary>
		[ 
		Browsable(false), 
		NotifyParentProperty(true), DefaultValue( null ), EditorBrowsable(EditorBrowsableState.Never), LocalizedCategory("LC_Behavior") ]
		public string TagString
		{
			get 
			{
				if(this.Tag is string)
					return (string)this.Tag;
				else
					return null;
			}
			set
			{
				this.Tag = value;
			}
		}

		[NotifyParentProperty(true)
		#region Attributes	
		, LocalizedDescription("LD_PropertyObject_P_Text") 
		#endregion
		]
		public string Text 
		{
			get 
            {
                object stored = ViewState["text"];

                if( stored != null ) 
				{
					return ( string )stored;
				}            

                return null;
			}
			set 
            {
				// The exact value "NotSet" is stored with a trailing space, so setting "NotSet"
				// reads back as "NotSet ". Any other value, including null, is stored as given.
				if( "NotSet".Equals( value ) ) 
					value = value + " ";

				ViewState[ "text" ] = value; 
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), Browsable(false), Obsolete("The ToolTip property should be used in place of the Title property"), NotifyParentProperty(true), LocalizedDescription("LD_PropertyObject_P_Tooltip") ]
		public string Title 
		{
			// Shares the "tooltip" entry with ToolTip, so the two always read the same value.
			get { return ToolTip; }
			set { ToolTip = value; }
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), NotifyParentProperty(true), LocalizedDescription("LD_PropertyObject_P_Tooltip") ]
		public string ToolTip 
		{
			get 
			{
                object stored = ViewState["tooltip"];

                if (stored != null)
				{
					return ( string )stored;
				}
            
                return null;
            }
			set 
            {
                ViewState["tooltip"] = value; 
            }
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), NotifyParentProperty(true), LocalizedDescription("LD_PropertyObject_P_CheckBox") ]
		[ DefaultValue( CheckBoxes.NotSet ), ]
		public CheckBoxes CheckBox
		{
			get 
            {
                // Reads CheckBoxes.NotSet when nothing is stored.
                object stored = ViewState["checkbox"];

                if( stored != null ) 
                {
                    return ( CheckBoxes )stored;
                }
                return CheckBoxes.NotSet;
			}
			set
			{
                ViewState[ "checkbox" ] = value;
			}
		}

		[DefaultValue(false), LinkedEvent("OnNodeChecked"), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), NotifyParentProperty(true), LocalizedDescription("LD_PropertyObject_P_Checked") ]
		public bool Checked
		{
			get 
            {
                // Because DataPath never returns null, this branch depends only on DataItem being
                // set and the stored value being a DataRowView.
                object stored = ViewState["check"];


                if (null != DataItem && null != DataPath && stored is System.Data.DataRowView)
                {
                    // Evaluates DataPath against DataItem. If that yields a row, the value is
                    // taken from the column named by the stored row's table DisplayExpression and
                    // then cast to bool.
                    object parentDarow = System.Web.UI.DataBinder.Eval(DataItem, DataPath);
                    if (null != parentDarow)
                        stored = ((System.Data.DataRowView)parentDarow).Row[((System.Data.DataRowView)stored).Row.Table.DisplayExpression];

                    return (bool)stored;
                }

                // No stored value means unchecked.
                if (stored == null)
				{
					return false;
				}
				return ( bool )stored;
            }
			set 
            {
                ViewState["check"] = value;
			}
		}

		[ DefaultValue( true ), NotifyParentProperty(true), LocalizedDescription("LD_PropertyObject_P_Enabled") ]
		public bool Enabled
		{
			get 
            {
                // Same data-row lookup as Checked, but an unset value reads as true, so leaves are
                // enabled by default.
                object stored = ViewState["enabled"];

                if (null != DataItem && null != DataPath && stored is System.Data.DataRowView)
                {
                    object parentDarow = System.Web.UI.DataBinder.Eval(DataItem, DataPath);
                    if (null != parentDarow)
                        stored = ((System.Data.DataRowView)parentDarow).Row[((System.Data.DataRowView)stored).Row.Table.DisplayExpression];

                    return (bool)stored;
                }

                if (stored == null)
				{
					return true;
				}
				return ( bool )stored;
            }
			set 
            {
                ViewState[ "enabled" ] = value;				
			}
		}

		[DefaultValue( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), NotifyParentProperty(true), LocalizedDescription("LD_PropertyObject_P_Hidden") ]
		public bool Hidden
		{
			get 
            {
                // Same data-row lookup as Checked. An unset value reads as false, so leaves are
                // visible by default.
                object stored = ViewState["hidden"];

                if (null != DataItem && null != DataPath && stored is System.Data.DataRowView)
                {
                    object parentDarow = System.Web.UI.DataBinder.Eval(DataItem, DataPath);
                    if (null != parentDarow)
                        stored = ((System.Data.DataRowView)parentDarow).Row[((System.Data.DataRowView)stored).Row.Table.DisplayExpression];

                    return (bool)stored;
                }
                if (stored == null)
				{
					return false;
				}
				return ( bool )stored;
            }
			set 
			{
                ViewState[ "hidden" ] = value;
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), NotifyParentProperty(true), LocalizedDescription("LD_PropertyObject_P_CssClass") ]
		public string CssClass
		{
			get 
            {
                // Returns null when unset, whereas IslandClass, HoverClass and HiliteClass return
                // an empty string.
                object stored = ViewState[ "cssClass" ];

                if (stored == null)
				{
					return null;
				}
				return ( string )stored;
			}
			set 
			{
				ViewState[ "cssClass" ] = value;
			}
		}

		[DefaultValue( "" ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), NotifyParentProperty(true), LocalizedDescription("LD_PropertyObject_P_IslandClass") ]
		public string IslandClass
		{
			get 
            {
                object stored = ViewState["islandClass"];

                if (stored == null)
				{
					return string.Empty;
				}
				return ( string )stored;
			}
			set
			{
				ViewState[ "islandClass" ] = value;
			}
		}


        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_PropertyObject_P_HoverClass")]
        public string HoverClass
        {
            get
            {
                object stored = ViewState["hoverClass"];

                if (stored == null)
                {
                    return string.Empty;
                }
                return (string)stored;
            }
            set
            {
                ViewState["hoverClass"] = value;
            }
        }


		[DefaultValue( "" ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), NotifyParentProperty(true), LocalizedDescription("LD_PropertyObject_P_HiliteClass") ]
		public string HiliteClass
		{
			get 
            {
                object stored = ViewState["hiliteClass"];

                if (stored == null)
				{
					return string.Empty;
				}
				return ( string )stored;
			}
			set
			{
				ViewState[ "hiliteClass" ] = value;
			}
		}

		
		[ PersistenceMode(PersistenceMode.InnerProperty), LocalizedDescription("LD_PropertyObject_P_Style"), Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))	 ]
		public Infragistics.WebUI.Shared.Style Style
		{
			get
			{
				// Created on first access with the current tracking flag. When this leaf is
				// already tracking, the new style starts tracking too, so later edits are saved.
				if( style == null )
				{
					style = new Style( IsTrackingViewState );
					if( ( ( IStateManager )this ).IsTrackingViewState )
						( ( IStateManager )style ).TrackViewState();
				}
				return style;
			}
			set
			{
				style = value;
			}
		}

		[ Browsable(false), EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeStyle()
		{
			// The field is checked first, so this never creates a style just to test it.
			return style != null && !this.Style.IsEmpty();
		}

		[ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		internal bool HasStyle
		{
			// Tests the field directly so callers can check without creating a Style.
			get { return style != null;  }
		}

		
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), NotifyParentProperty(true), LocalizedDescription("LD_PropertyObject_P_TargetUrl") ]
		public string TargetUrl
		{
			get 
			{
				// TargetUrl, TargetFrame and ImageUrl all read null when unset.
				object oText = ViewState[ "targetUrl" ];
				if( oText != null ) 
				{
					return ( string )oText;
				}
				return null;
			}
			set 
			{
				ViewState[ "targetUrl" ] = value;
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), NotifyParentProperty(true), LocalizedDescription("LD_PropertyObject_P_TargetFrame") ]
		public string TargetFrame
		{
			get 
			{
				object oText = ViewState[ "targetFrame" ];
				if( oText != null ) 
				{
					return ( string )oText;
				}
				return null;
			}
			set 
			{
				ViewState[ "targetFrame" ] = value;
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), Editor( typeof( Infragistics.WebUI.Design.FilePathUIEditor ), typeof(UITypeEditor) ), NotifyParentProperty(true), LocalizedDescription("LD_PropertyObject_P_Image") ]
		public string ImageUrl
		{
			get 
			{
				object oText = ViewState[ "imageUrl" ];
				if( oText != null ) 
				{
					return ( string )oText;
				}
				return null;
			}
			set 
			{
				ViewState[ "imageUrl" ] = value;
			}
		}

		/// <summary>
		/// Only direct children are checked, by following NextLeaf from the first child. Each
		/// NextLeaf step does an IndexOf lookup, so the cost grows with the square of the child
		/// count.
		/// </summary>
		public bool IsChild( Leaf leaf )
		{
			// determine if 'leaf' is a child node of this

			Leaf l = this.FirstLeaf;
			if ( leaf == null || l == null )
				return false;

			do
			{
				if ( l == leaf )
					return true;

				l = l.NextLeaf;

			} while ( l != null );

			return false;
		}
		/// <summary>
		/// Checks direct children first, then recurses into each child in order. Returns false when
		/// leaf is null or this leaf has no children.
		/// </summary>
		internal bool IsDescendant( Leaf leaf )
		{
			// determine if 'leaf' is a descendant of this

			Leaf l = this.FirstLeaf;
			if ( leaf == null || l == null )
				return false;

			if ( this.IsChild( leaf ) )
				return true;

			do
			{
				if ( l.IsDescendant( leaf ) )
					return true;

				l = l.NextLeaf;

			} while ( l != null );

			return false;
		}

		#endregion //Public methods

		#region Private Properties
		[Browsable( false ),DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal Leaf NextLeaf
		{
			get 
			{
				// Null for the last child and for a detached leaf.
				if( _ownerLeafs != null ) 
				{
					return _ownerLeafs.nextSibling( this );
				}
				return null;
			}
		}
		
		/// <summary>
		/// Checks HasLeafs first so that no collection is allocated, then returns true at the first
		/// child whose Hidden reads false.
		/// </summary>
		internal bool HasVisibleChildren( )
		{
			if( !HasLeafs ) 
			{
				return false;
			}
			foreach( Leaf ndTest in this.Leafs  )
			{
				if( !ndTest.Hidden ) 
				{
					return true;
				}
			}
			return false;
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal Leaf PrevLeaf
		{
			get
			{
				if (_ownerLeafs != null)
				{
					return _ownerLeafs.prevSibling( this );
				}
				return null;
			}
		}
		/// <summary>
		/// Returns the next sibling. Failing that, it climbs to the nearest ancestor that has a
		/// next sibling and returns that sibling, or null at the end of the tree.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal Leaf NextSiblingParent()
		{
			if( NextLeaf != null ) 
			{
				return NextLeaf;
			}

			if( Owner != null ) 
			{
				return Owner.NextSiblingParent();           
			}
			return null;
		}

		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal Leaf FirstLeaf 
		{
			get 
			{
				// Null when there are no children, and no collection is created.
				if( HasLeafs ) 
				{
					return Leafs.Index( 0 );
				}
				return null;
			}
		}
		
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Level
		{
			get 
			{
				// Counts ancestors: top-level leaves are 0 and a grandchild of a top-level leaf is
				// 2.
				Leaf parentNode = Owner;
				int level = 0;
				while( parentNode != null ) 
				{
					level++;
					parentNode = parentNode.Owner;
				}
				return level;
			}
		}



		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden )]
		public int Index
		{
			
			get 
			{
				// Returns 0 for a detached leaf, the same value as a first child. Remove does not
				// clear _ownerLeafs, so a removed leaf gets -1 from IndexOf.
				if( _ownerLeafs != null ) 
				{
					return _ownerLeafs.index( this );
				}
				return 0;
			}
		}
		#endregion // Private Properties

		#region Public Methods
		/// <summary>
		/// Opens the file by name, parses it through ReadXmlText, closes the reader and returns the
		/// count produced by ReadXmlDoc.
		/// </summary>
		public int ReadXmlFile(string filename)
		{
			XmlTextReader r = new XmlTextReader(filename);
			int nTotal = this.ReadXmlText(r);
			r.Close();
			return nTotal;
		}

		public int ReadXmlText(XmlTextReader xmlReader)
		{
			XmlDocument doc = new XmlDocument();
			// With a null resolver, external references such as DTDs or entities are not fetched
			// while the document loads.
			xmlReader.XmlResolver = null;
			doc.Load(xmlReader);
			return this.ReadXmlDoc(doc);		
		}


		#endregion // Public Methods

		#region Public abstract functions
			
		/// <summary>
		/// Implementations fill this leaf's children from the document and return a count.
		/// </summary>
		public abstract int ReadXmlDoc(XmlDocument xmlDoc);

		#endregion // Public abstract functions

		#region Protected Methods

		/// <summary>
		/// Implementations must assign leafsCollection, because the Leafs getter returns that field
		/// straight after calling this.
		/// </summary>
		protected abstract void CreateLeafs();


		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
		protected StateBag ViewState 
		{
			get 
			{
				if( _viewState == null ) 
				{
					// Passing false makes keys case-sensitive, so "DataBound" and "dataBound"
					// would be separate entries.
					_viewState = new StateBag( false );
					if( IsTrackingViewState ) 
					{
						( ( IStateManager )_viewState ).TrackViewState();
					}
				}
				return _viewState;
			}
		}

		/// <summary>
		/// Marks every existing key, and the style if one exists, as dirty so the whole state is
		/// saved again. Does nothing when no state bag exists, and child leaves are not touched.
		/// </summary>
		internal void SetDirty()
		{
			if( _viewState != null ) 
			{
				ICollection keys = ViewState.Keys;
				foreach( string key in keys ) 
				{	
					ViewState.SetItemDirty( key, true );
				}
				if( HasStyle ) 
				{
					Style.SetDirty();
				}
			}
		}

		#endregion // Protected Methods
		#region IStateManager implementation

		bool IStateManager.IsTrackingViewState 
		{
			get { return( IsTrackingViewState ); }
		}

		/// <summary>
		/// Expects the layout SaveViewState writes: index 0 is the bag, 1 the children, 2 the
		/// style, 3 the margin and 4 the padding, with length 5 for Node and 3 otherwise. A null
		/// savedState still loads null into the bag, which creates it.
		/// </summary>
		void IStateManager.LoadViewState( object savedState ) 
		{
			object[] aState = null;
			object stateBag = null;
			
			if( savedState != null ) 
			{
				aState = ( object[] )savedState;
				if( this is Node )
				{
					if( aState.Length != 5 )
					{
						throw new ArgumentException( "Invalid ViewState" );
					}
				}
				else
				{
					if( aState.Length != 3 )
					{
						throw new ArgumentException( "Invalid ViewState" );
					}
				}

				stateBag = aState[ 0 ];
			}
			( ( IStateManager )ViewState).LoadViewState( stateBag );
			// Accessing Leafs or Style here creates them when missing, so the saved state has
			// somewhere to load into.
			if( aState != null && aState[ 1 ] != null ) 
			{
				( ( IStateManager )Leafs ).LoadViewState( aState[ 1 ] );
			}
			if( aState != null && aState[ 2 ] != null ) 
			{
				( ( IStateManager )Style ).LoadViewState(aState[2]);
			}
			if( this is Node )
			{
				Node node = ( Node )this;

				if( aState != null && aState[ 3 ] != null ) 
				{
					( ( IStateManager )node.Margin ).LoadViewState(aState[3]);
				}
				if( aState != null && aState[ 4 ] != null ) 
				{
					( ( IStateManager )node.Padding ).LoadViewState(aState[4]);
				}
			}
		}

		object IStateManager.SaveViewState() 
		{
			object stateBag = null;
			object leafBag = null;
			object styleBag = null;
			object marginBag = null;
			object paddingBag = null;
			
			// Children, style, margin and padding are saved only when this leaf's own state bag
			// exists.
			if( this._viewState != null ) 
			{
				stateBag = ( ( IStateManager )_viewState ).SaveViewState();
				if( HasLeafs ) 
				{
					leafBag = ( ( IStateManager )leafsCollection ).SaveViewState();
				}
				if( HasStyle )
				{
					styleBag = ( ( IStateManager)this.Style ).SaveViewState();
				}
				if( this is Node )
				{
					Node node = ( Node )this;
					if( node.HasMargin)
					{
						// Writing each side back to itself runs the setters just before saving, so
						// all four sides pass through the setter even when unchanged.
						node.Margin.Bottom = node.Margin.Bottom;
						node.Margin.Left = node.Margin.Left;
						node.Margin.Top = node.Margin.Top;
						node.Margin.Right = node.Margin.Right;
						marginBag = ( ( IStateManager )node.Margin ).SaveViewState();
					}
					if( node.HasPadding ) 
					{
						node.Padding.Bottom = node.Padding.Bottom;
						node.Padding.Left = node.Padding.Left;
						node.Padding.Top = node.Padding.Top;
						node.Padding.Right = node.Padding.Right;
						paddingBag = ( ( IStateManager )node.Padding ).SaveViewState();
					}
				}

				// Returns an array only when some part has state. Its length is 5 for Node and 3
				// otherwise, matching the check in LoadViewState.
				if( stateBag != null || leafBag != null || styleBag != null || marginBag != null || paddingBag != null  ) 
				{
					object[] aState = new object[ this is Node ? 5 : 3 ];
					aState[ 0 ] = stateBag;
					aState[ 1 ] = leafBag;
					aState[ 2 ] = styleBag;
                    
					if( this is Node )
					{
						aState[ 3 ] = marginBag;
						aState[ 4 ] = paddingBag;
					}
					return aState;
				}
				return null;
			}
			return null;
		}

		void IStateManager.TrackViewState() 
		{
			// The flag is set first, so Style, ViewState and Items created after this call start
			// tracking in their getters.
			IsTrackingViewState = true;
			if( _viewState != null ) 
			{
				( ( IStateManager )_viewState ).TrackViewState();
			}
			if( HasLeafs ) 
			{
				( ( IStateManager )Leafs ).TrackViewState();
			}
			if( HasStyle )
			{
				( ( IStateManager)this.Style ).TrackViewState();
			}
			if( this is Node )
			{
				if( ( ( Node )this ).HasMargin)
				{
					(( IStateManager )((Node)this).Margin ).TrackViewState();
				}
				if( ( ( Node )this ).HasPadding )
				{
					(( IStateManager )((Node)this).Padding ).TrackViewState();
				}
			}
		}
		#endregion // IStateManager implementation
    }

	[Serializable( )]
	public class Item : Leaf
	{
		#region Construction
		public Item()
		{}

		/// <summary>
		/// Tracking starts before Text is assigned, so the text is recorded as a change and
		/// included in saved state. A passed style is tracked as well.
		/// </summary>
		public Item(string text, Style style)
		{
			if( style != null )
			{
				Style = style;
				( ( IStateManager )style ).TrackViewState();				
			}
			( ( IStateManager )this ).TrackViewState();
			Text = text;
		}

		#endregion 

		#region Misc

		[
		PersistenceMode( PersistenceMode.InnerProperty ),
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		,NotifyParentProperty(true)
		]
		public Items Items
		{
			get
			{
				// Same lazy creation as CreateLeafs, with tracking applied. The cast assumes the
				// child collection is an Items instance.
				if( leafsCollection == null ) 
				{
					leafsCollection = new Items( this );
					if( ( ( IStateManager )this ).IsTrackingViewState ) 
					{
						( ( IStateManager )leafsCollection ).TrackViewState();
					}
				}
				return( Items )leafsCollection;
			}
		}

		protected override void CreateLeafs(  )
		{		
			leafsCollection = new Items( this );
			if( ( ( IStateManager )this ).IsTrackingViewState ) 
			{
				( ( IStateManager )leafsCollection ).TrackViewState();
			}			
		}

		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		internal bool HasItems 
		{
			// True as soon as a collection exists, even an empty one, unlike HasLeafs.
			get { return( leafsCollection != null );  }
		}

		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		new public Item Owner
		{
			get 
			{
				if( _ownerLeafs != null )
				{
					return ( Item )_ownerLeafs._ownerLeaf;
				}
				return null;
			}
		}

		public override string ToString( )
		{
			// Falls back to a resource string when Text is null or empty.
			if( Text == null || Text.Length == 0 )
			{
				string result = SR.GetString( "MenuItem" );
				return( result );
			}
			return( Text );
		}

		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), NotifyParentProperty(true) ]
		public Object DataKey
		{
			 
			get 
			{
				// Stored as any object under "dataKey"; null when unset.
				Object oKey = ViewState[ "dataKey" ];
				if( oKey != null ) 
				{
					return( oKey );
				}
				return null;
			}
			set 
			{
				ViewState[ "dataKey" ] = value; 
			}
		 }

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), Editor( typeof( Infragistics.WebUI.Design.FilePathUIEditor ), typeof(UITypeEditor) ), NotifyParentProperty(true) ]
		public string HoverImageUrl
		{
			get 
			{
				object oHoverImageUrl = ViewState[ "HoverImageUrl" ];
				if( oHoverImageUrl != null ) 
				{
					return ( string )oHoverImageUrl;
				}
				// HoverImageUrl reads as an empty string when unset, unlike ImageUrl, which reads
				// as null.
				return string.Empty;
			}
			set 
			{
				ViewState[ "HoverImageUrl" ] = value;
			}
		}

		[ DefaultValue( false ) ]
		public bool Separator
		{
			get 
			{
				object oSeparator = ViewState[ "Separator" ];
				if( oSeparator != null ) 
				{
					return( ( bool )oSeparator );
				}

				return false;
			}
			set 
			{
				ViewState["Separator"] = value; 
			}
		}

		#endregion

		#region Private Methods

		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden )]
		public Item NextItem
		{
			get
			{
				if( _ownerLeafs != null ) 
				{
					return ( Item )( _ownerLeafs.nextSibling(this) );
				}
				return null;
			}
		}

		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden )]
		public Item PrevItem
		{
			get
			{
				if( _ownerLeafs == null )
				{
					return null;
				}
				return ( Item )( _ownerLeafs.prevSibling(this) );
			}
		}

		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		private Item NextSiblingParent()
		{
			// Same climb as Leaf.NextSiblingParent, but through NextItem and the Item-typed Owner.
			if( NextItem != null ) 
			{
				return NextItem;
			}

			if( Owner != null ) 
			{
				return Owner.NextSiblingParent();           
			}
			return null;
		}

		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Item FirstItem
		{
			get
			{
				// Reading Items creates the collection when missing.
				return Items[0];
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// The item must sit in a collection whose Control resolves to an UltraWebMenu; otherwise
		/// an exception is thrown before the data source is looked at. A null dataSource then does
		/// nothing.
		/// </summary>
		public void DataBind( ICollection dataSource, string dataMember )
		{
			UltraWebMenu uwMenu = null; 
			if( _ownerLeafs != null )
			{
				uwMenu = (UltraWebMenu)_ownerLeafs.Control;
			}

			if( uwMenu == null )
			{
				throw new Exception(SR.GetString("LE_V2_Exception_2")); 
			}

			if( dataSource != null )
			{
				Infragistics.WebUI.UltraWebNavigator.DataBinding db = new Infragistics.WebUI.UltraWebNavigator.DataBinding( uwMenu );
				if (dataSource is System.Data.DataSet ) 
				{
					// A DataSet needs dataMember to name the table; that table's DefaultView is
					// bound into Items.
					if( dataMember == null || dataMember.Length == 0 ) 
					{
						throw new System.Data.DataException(SR.GetString("LE_V2_Exception_3"));
					}
					System.Data.DataSet ds = ( System.Data.DataSet )dataSource;
					System.Data.DataView dv = ds.Tables[ dataMember ].DefaultView;
					db.DataBind( dv, dataMember, Items );
				}
				else 
				{
					// Any other source is cast to IEnumerable and passed with dataMember
					// unchanged.
					System.Collections.IEnumerable en = ( System.Collections.IEnumerable )dataSource;
					db.DataBind( en, dataMember, Items );
				}
			}
		}


		public override int ReadXmlDoc(XmlDocument xmlDoc)
		{
			// Fills Items through XmlRead.FillNodes and returns its result.
			XmlRead xr = new XmlRead();
			return xr.FillNodes( xmlDoc, this.Items );
		}

		#endregion

		#region Misc Properties
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty(true)]
		[ DefaultValue( "" ) ]
		public string AccessKey
		{
			get
			{
				object oAccessKey = ViewState[ "AccessKey" ];
				if( oAccessKey != null ) 
				{					
					return ( string )oAccessKey;
				}
				// AccessKey reads as an empty string when unset.
				return string.Empty;
			}
			set
			{
				ViewState[ "AccessKey" ] = value; 
			}
		}
		#endregion
	}

	// leaf collection
	public class LeafCollection : CollectionBase
	{
		internal void setControl( WebControl control )
		{
			_control = control;
		}

		private WebControl _control = null;

		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal WebControl Control
		{
			// Uses this collection's own control if set; otherwise asks the collection that
			// contains the owner leaf, recursing upward. Example: a grandchild's collection climbs
			// two levels to reach the root collection's control.
			get
			{
				if( _control != null )
				{
					return _control;
				}
				else if( _ownerLeaf != null && _ownerLeaf._ownerLeafs!= null )
				{
					return _ownerLeaf._ownerLeafs.Control;
				}
				return null;
			}
		}

		/// <summary>
		/// Leaf that owns this collection; null for a root collection.
		/// </summary>
		internal Leaf _ownerLeaf = null;

		public LeafCollection()
		{
		}

		public LeafCollection(Leaf ownerLeaf)
		{
			_ownerLeaf = ownerLeaf; 
		}

		internal void setParentLeaf(Leaf parentLeaf)
		{
			_ownerLeaf = parentLeaf;
		}

		/// <summary>
		/// Re-establishes both link directions after a tree was built without Add, for example
		/// through SetNodes. It recurses only into leaves whose children are non-empty.
		/// </summary>
		internal void setReferences(Leaf ParentLeaf)
		{
			_ownerLeaf = ParentLeaf;
			foreach (Leaf ndSet in this.List )
			{
				ndSet.setOwnerLeafs( this );
				if (ndSet.HasLeafs )
				{
					 ndSet.Leafs.setReferences( ndSet );
				}
			}
		}

		/// <summary>
		/// Returns the parent leaf of this leaf collection
		/// </summary>
		public Leaf OwnerLeaf
		{
			get { return _ownerLeaf; }
		}

		/// <summary>
		/// Returns null for an out-of-range position instead of throwing.
		/// </summary>
		public Leaf Index(int value)
		{
			if(value >= this.Count || value < 0)
				return null;
			return (Leaf)List[value];
		}

		public Leaf Add(Leaf leaf)
		{
			leaf._ownerLeafs = this;
			// Adds through InnerList, which skips CollectionBase's OnValidate, OnInsert and
			// OnInsertComplete hooks; Insert goes through List, which runs them.
			InnerList.Add(leaf);
			return leaf;
		}

		public Leaf Insert(int index, Leaf leaf)
		{
			List.Insert(index, leaf);
			leaf._ownerLeafs = this;
			return leaf;							
		}

		public void Remove(Leaf leaf)
		{
			// The removed leaf keeps its _ownerLeafs reference, so Owner and Level still report
			// the old parent.
			List.Remove(leaf);						
		}

		internal int index(Leaf leaf)
		{
			return List.IndexOf(leaf);					
		}

		public void CopyTo(Leaf[] leafs, int index)
		{
			( ( ICollection )List ).CopyTo( leafs, index );
		}
		public bool Contains(Leaf leaf)
		{
			return List.Contains(leaf);
		}
		public int IndexOf(Leaf leaf)
		{
			return index(leaf);
		}
		internal Leaf nextSibling(Leaf leaf)
		{
			// Null when the leaf is not found or is the last entry.
			int i = index(leaf);
			if(i == -1)return null;
			if(i >= this.Count-1)return null;
			return (Leaf)List[i+1];
					
		}
		internal Leaf prevSibling(Leaf leaf)
		{
			// Null when the leaf is not found or is the first entry.
			int i = index(leaf);
			if(i == -1)return null;
			if(i == 0)return null;
			return (Leaf)List[i-1];
		}


		/// <summary>
		/// Given a start point, walks through the Nodes depth first
		///  left-to-right to find the next node.  If the ndSearch node has
		///  children, then the first child is returned.  If there are no
		///  children, the node to the right is returned.  If there are no more
		///  nodes to the right at any level, the node to the right of the parent
		///  is returned.  If no more nodes are available, null is returned (typically
		///  when the last node at the first level is processed).
		/// </summary>
		/// <param name="ndSearch">The starting node</param>
		/// <returns>The next node to display, or null if no more nodes will be returned.
		/// </returns>
		internal static Leaf GetNextLeafDepthFirst( Leaf ndSearch )
		{
			Leaf ndNext = null;
			Leaf ndRight = null;
			ndNext = ndSearch.FirstLeaf;
			if( null == ndNext )
			{
				ndNext = ndSearch.NextLeaf;
				if( null == ndNext )
				{
					ndNext = ndSearch;
					// Climbs ancestors until one has a right sibling. Example: with top-level A
					// (children A1, A2) followed by B, starting from A2 climbs to A and returns B.
					while( null != ndNext.Owner && null == ndRight )
					{
						ndNext = ndNext.Owner;
						ndRight = ndNext.NextLeaf;
					}
					if( null != ndRight )
					{
						return ndRight;
					}
					// Reaching a top-level ancestor with no next sibling ends the walk with null.
					// Example: from the last descendant of B there is nothing further.
					if( ndNext.Level == 0 && null == ndNext.NextLeaf )
					{
						return null;
					}
				}
			}
			return ndNext;
		}
	}
}
