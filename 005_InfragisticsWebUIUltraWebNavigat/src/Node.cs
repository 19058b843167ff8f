using System;
using System.ComponentModel;
using System.Web.UI;
using System.Collections;
using System.Xml;

namespace Infragistics.WebUI.UltraWebNavigator
{
    [Serializable]					
	public class Node : Leaf, System.IComparable
	{
		internal Infragistics.WebUI.Shared.Margin margin;
		internal Infragistics.WebUI.Shared.Padding padding;

        /// <summary>
        /// Constructor
        /// </summary>
		public Node() : base()
		{
		}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="style"></param>        
		public Node( string text, Infragistics.WebUI.Shared.Style style)
		{
			// A null style leaves the inherited style untouched; a supplied style starts tracking
			// so its later changes reach view state.
			if ( style != null )
			{
				Style = style;
				((IStateManager)style).TrackViewState();
			}
			((IStateManager)this).TrackViewState();
			// Tracking starts before Text is set, so the text is recorded as a change and survives
			// the post.
			Text = text;
		}

        /// <summary>
        /// The image that is shown when the Node is selected.   The SelectedImageUrl 
        /// will default to the ImageUrl property if not set.
        /// </summary>
        [NotifyParentProperty( true ),
        Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), 
            typeof(System.Drawing.Design.UITypeEditor)),
        LocalizedDescription("LD_PropertyObject_P_SelectedImage")]
		public string SelectedImageUrl
		{
			get
			{
				object o = ViewState["selectedImageUrl"];
				if(o != null)
					return (string)o;
				return null;
			}
			set
			{
                ViewState["selectedImageUrl"] = value;
            }		
		}
				
        /// <summary>
        /// A collection of nodes. Add to this collection to add children to this node.
        /// </summary>
        [Browsable(false),
		DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty), 
        NotifyParentProperty( true )]
		public Nodes Nodes
		{
			get
			{
				// The child collection is created on first read, so reading Nodes makes HasNodes
				// true from then on.
				if ( this.leafsCollection == null )
				{
					this.leafsCollection = new Nodes( this );
					// A collection created after tracking began must track too, or nodes added to
					// it now would not be saved.
					if ( ((global::System.Web.UI.IStateManager)this).IsTrackingViewState )
						((global::System.Web.UI.IStateManager)leafsCollection).TrackViewState();
				}
				return (Nodes)leafsCollection;
			}
		}

        /// <summary>
        /// Created Leafs
        /// </summary>
		protected override void CreateLeafs()
		{
			leafsCollection = new Nodes( this );
			if ( ((global::System.Web.UI.IStateManager)this).IsTrackingViewState )
				((global::System.Web.UI.IStateManager)leafsCollection).TrackViewState();
		}
        /// <summary>
        /// Property to indicate whether a Node has nodes.
        /// </summary>
        [Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden )]
		internal bool HasNodes
		{
			get 
			{
				// True once a child collection exists, even an empty one; it does not mean there
				// are children.
				return ( this.leafsCollection != null );
			}
		}

		internal void setNodes( Nodes nodes )
		{
			// Replaces the child collection wholesale; the new collection's owner is not changed
			// here.
			leafsCollection = nodes;
			if ( ((global::System.Web.UI.IStateManager)this).IsTrackingViewState )
				((global::System.Web.UI.IStateManager)leafsCollection).TrackViewState();
		}

        /// <summary>
        /// Returns the parent Node of this Node.
        /// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Node Parent
		{
			get
			{
				// A node not yet added to any collection has no parent; a top level node returns
				// the collection's owner, which may be null.
				if(_ownerLeafs != null)
					return (Node)_ownerLeafs._ownerLeaf;
				return null;
			}
		}
        /// <summary>
        /// Gets or Sets a data key value kept with the node.
        /// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        NotifyParentProperty( true )]
		public object DataKey
		{
				
			get 
			{
				object o = ViewState["dataKey"];
				if ( o != null )
					return o ;
				return (object)null;
			} 
			set 
			{
				ViewState["dataKey"] = value;
			}
		}

		public override string ToString()
		{
			if ( Text == null || Text.Length == 0 )
				return "Tree Node";
			else
				return Text;
		}
                
		//Node.expanded
        /// <summary>
        /// Gets/Sets the expanded setting of the node.
        /// </summary>
		[DefaultValue( false ),
		LocalizedDescription("LD_NodePropertyObject_P_Expanded"),NotifyParentProperty( true )]
		public bool Expanded 
		{
			get 
			{
				object o = ViewState["expanded"];
				// An unset value reads as false, matching the DefaultValue of false.
				return ( o != null && (bool)o );
			} 
			set 
			{
				ViewState["expanded"] = value;
			}
		}
        /// <summary>
        /// Sets the Expanded property of the node to the specified value.
        /// </summary>
        /// <param name="value"></param>
		internal void SetExpanded(bool value)
		{
			// Writes view state directly and raises no expand event, unlike Expand.
			ViewState["expanded"] = value;
		}
        /// <summary>
        /// Sets to true if the node is populated (CallbackNodeChange event has been fired)
        /// </summary>
		[DefaultValue( false ),
		Description("Shows the Expand image next to nodes with no children. (LoadOnDemand only)."),NotifyParentProperty( true )]	//node.populated
		internal bool Populated
		{
			get 
			{
				object o = ViewState["PopId"];
				return ( o != null && (bool)o );
			} 
			set 
			{
				ViewState["PopId"] = value;
			}
		}

        /// <summary>
        /// Boolean value representing whether or not the Node loads its children through an ajax call.
        /// </summary>
		[DefaultValue( false ),
		EditorBrowsable( EditorBrowsableState.Never ), 
		Browsable( false )]	
		//node.loadondemand
		public bool LoadOnDemand
		{
			// Only another name for ShowExpand; both read and write the same view state entry.
			get
			{
				return ShowExpand;
			}
			set
			{
				ShowExpand = value;
			}
		}

        /// <summary>
        /// Boolean value representing whether or not the Node loads its children through an ajax call.
        /// </summary>
		[NotifyParentProperty( true ),
		DefaultValue( false ),
		Description("Shows the Expand image next to nodes with no children. (LoadOnDemand only).")]
		public bool ShowExpand
		{
			get
			{
				object o = ViewState["showExpand"];
				return ( o != null && (bool)o );
			} 
			set 
			{
				ViewState["showExpand"] = value;
			}
		}

        /// <summary>
        /// The Margin settings of the node's container. (Default Theme only).        
        /// </summary>
        [NotifyParentProperty(true),
        LocalizedDescription("LD_UltraWebTree_P_Margin")]
        public Infragistics.WebUI.Shared.Margin Margin
		{
			get 
			{
				// Created on first read and tracked at once, so values set afterwards persist;
				// HasMargin stays false until then.
				if ( margin == null )
				{
					margin = new Infragistics.WebUI.Shared.Margin();
					((global::System.Web.UI.IStateManager)margin).TrackViewState();
				}
				return margin;
			} 
			set 
			{ 
				// An assigned margin is stored as given and is not put into tracking here.
				margin = value; 
			}
		}

        /// <summary>
        /// Property to indicate whether a Node has Margin
        /// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden )]
		internal bool HasMargin
		{
			get
			{
				return ( margin != null );
			}
		}

        /// <summary>
        /// The Padding settings of the node's container. (Default Theme only).
        /// </summary>
        [NotifyParentProperty(true),
         LocalizedDescription("LD_UltraWebTree_P_Padding")]
        public Infragistics.WebUI.Shared.Padding Padding
		{
			get 
			{
				// Created on first read and tracked at once; HasPadding stays false until then.
				if ( padding == null )
				{
					padding = new Infragistics.WebUI.Shared.Padding();
					((global::System.Web.UI.IStateManager)padding).TrackViewState();
				}
				return padding;
			} 
			set 
			{ 
				// An assigned padding is stored as given and is not put into tracking here.
				padding = value; 
			}
		}

        /// <summary>
        /// Property to indicate whether a Node has Padding.
        /// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden )]
		internal bool HasPadding
		{
			get
			{
				return ( padding != null );
			}
		}

        /// <summary>
        /// Collapses the children of a Node.
        /// </summary>
        /// <param name="all"></param>
		public void Collapse( bool all )
		{
			// Does nothing when already collapsed, so the collapse event fires only on a real
			// change; with all set, children keep their state in that case.
			if ( this.Expanded ) 
			{
				toggle( false, all );
				// A node that was never added to a collection has no tree, so no event is raised.
				UltraWebTree tree = _ownerLeafs != null ? (UltraWebTree)_ownerLeafs.Control : null;
				if(tree != null)
					tree.OnNodeCollapse(this);
			}
		}

        /// <summary>
        /// Expands the children of a Node when in client callback mode; populates the Node by doing a callback.
        /// </summary>
        /// <param name="all"></param>
		public void Expand( bool all )
		{
			// Does nothing when already expanded, so the expand event fires only on a real change.
			if ( !this.Expanded ) 
			{
				toggle( true, all );
				UltraWebTree tree = _ownerLeafs != null ? (UltraWebTree)_ownerLeafs.Control : null;
				if(tree != null)
					tree.OnNodeExpand(this);
			}
		}

        /// <summary>
        /// Toggles the expansion of a Node; populates the Node by doing a callback if it's unpopulated and supports LoadOnDemand
        /// </summary>
        /// <param name="all"></param>
		public void Toggle( bool all )
		{
			// Flips the state without raising the tree's expand or collapse events.
			toggle(!this.Expanded, all);
		}

		/// <summary>
		/// With all set, every descendant gets the same state, depth first; otherwise only this
		/// node changes.
		/// </summary>
		internal void toggle( bool exp, bool all )
		{
			this.Expanded = exp;
			if ( !all )
				return;

			Node node = this.FirstNode;
			while ( node != null )
			{
				node.toggle( exp, all );
				node = node.NextNode;
			}
		}

        /// <summary>
        /// The next visible node (for internal use).
        /// </summary>
        [Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Leaf NextVisible
		{
			get
			{
				// Display order: an expanded node's first child comes next, then its next sibling,
				// then the next sibling of an ancestor.
				if ( this.FirstNode != null && this.Expanded )
					return this.FirstNode;
				if ( this.NextNode != null )
					return this.NextNode;
				if ( Owner != null )
					return Owner.NextSiblingParent();
				return null;
			}
		}
        /// <summary>
        /// The next node.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)]
		public Node NextNode
		{
			get  { return (Node)NextLeaf;}
		}

        /// <summary>
        /// The previous node.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)]
		public Node PrevNode
		{
			get {return (Node)PrevLeaf;}
		}
		
        /// <summary>
        /// The next parent.
        /// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private Node NextSiblingParent()
		{
			return (Node)base.NextSiblingParent();
		}
        /// <summary>
        /// The previous visible node (for internal use).
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Node PrevVisible
        {
            get
            {
                if (PrevNode != null)
                {
                    if (!PrevNode.Expanded)
                        return PrevNode;
                    else
                    {
                        // Descends through the last child of each expanded node to reach the
                        // bottom of the preceding sibling's visible subtree.
                        Node tmpNext = PrevNode;
                        while (tmpNext.Expanded)
                        {
                            Node stableNext = tmpNext;
                            tmpNext = tmpNext.Nodes[tmpNext.Nodes.Count - 1];

                            // An expanded node with no children yields null from the indexer, so
                            // the last node reached is returned.
                            if (tmpNext == null)
                                return stableNext;
                        }
                        return tmpNext;
                    }
                }
                else
                    return (Node)Owner;// the prev visible is really the parent
            }
        }

        /// <summary>
        /// The first node.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)]
		public Node FirstNode
		{
			get { return (Node)FirstLeaf;}
		}

        /// <summary>
        /// Binds this node to a datasource
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="dataMember"></param>
		public void DataBind( System.Collections.ICollection dataSource, string dataMember )
		{
			UltraWebTree tree = null;
			if ( _ownerLeafs != null )
				tree = (UltraWebTree)_ownerLeafs.Control;
			// Binding needs the owning tree, so the node must be added to a tree first.
			if ( tree == null )
				throw new Exception( SR.GetString("LE_V2_Exception_4") );
            if (dataSource == null)
                return;

            DataBinding dataBind = new DataBinding(tree);
            // Check to see if the dataSource coming in is a DataSet and then
            // check to see if the dataMember coming in (which is required for a DataSet) 
            //  has a value.  If so, get the default view of that table and call DataBind.
            // Else take the dataSource as is, cast it to an IEnumerable and send it in.
			if ( dataSource is System.Data.DataSet ) 
			{
                // Check if the datamember is null / empty
				if ( dataMember == null || dataMember.Length == 0 )
					throw new System.Data.DataException(SR.GetString("LE_V2_Exception_3"));
				else 
				{			
                    // take the dataSource as is and cast it to System.Data.DataSet
					System.Data.DataSet dataset = (System.Data.DataSet) dataSource;

                    // take the default view of the datamember table
					System.Data.DataView dataView = dataset.Tables[dataMember].DefaultView;

                    // databind the leafs to the dataview
					dataBind.DataBind((System.Collections.IEnumerable)dataView, dataMember, (LeafCollection)Nodes);
				}
			} 
			else 
			{ 
				
				// Any other collection goes in as is; dataMember is passed on and may be null
				// here.
				System.Collections.IEnumerable ienum = dataSource;
                // If the dataSource coming in is not a DataSet, then
                // just take the dataSource as is, cast it to IEnumerable
                //  and send it in.   The IEnumerable could be anything
                // (any array, ArrayList, Hashtable, Collection...)
				dataBind.DataBind(ienum ,dataMember , (LeafCollection)Nodes);
			}
		}

        /// <summary>
        /// Generates the contents of the current node from an XmlDoc object.
        /// </summary>
        /// <param name="xmlDoc">The xmldoc object to read</param>
        public override int ReadXmlDoc(System.Xml.XmlDocument xmlDoc)
        {
            XmlRead reader = new XmlRead();     // where nodes actually come from
            // Children read from the XML are added to this node's child collection, creating it if
            // needed.
            return reader.FillNodes(xmlDoc, this.Nodes);
        }

		#region IComparable Implementation
		public int CompareTo( object compareValue )
		{
			// Throws when compareValue is not a Node. Case sensitivity comes from the static flag
			// set by the last Sort.
			Node node = (Node)compareValue;
			return String.Compare( this.Text, node.Text, 
				!Nodes.bCaseSensitive, System.Globalization.CultureInfo.CurrentCulture );
		}

        #endregion
    }	
}
