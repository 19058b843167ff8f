using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebNavigator
{
    [
    Serializable, PersistenceMode( PersistenceMode.InnerProperty )
	]
	public class Nodes : LeafCollection, IStateManager
	{
		#region Private Vars

		/// <summary>
		/// Shared by every collection in the process and set by Sort, so it also governs CompareTo
		/// elsewhere.
		/// </summary>
		internal static bool	bCaseSensitive;
		
		private		bool		_isTrackingViewState;
				
        /// <summary>
        /// Always true in the shown code, so SaveViewState saves the whole list every time.
        /// </summary>
        private		bool		_saveAll = true;
		
		#endregion Private Vars


        /// <summary>
        /// Default Constructor
        /// </summary>
		public Nodes() : base()
		{
		}

        /// <summary>
        /// A Nodes collection that has an owner node.
        /// </summary>
        /// <param name="ownerLeaf">The root node.</param>
		public Nodes( Node ownerLeaf) : base()
		{
			this._ownerLeaf = ownerLeaf;
		}

        /// <summary>
        /// The owner Node of this collection.
        /// </summary>
		public Node OwnerNode
		{
			get
			{
				return (Node)this._ownerLeaf;
			}
		}

        /// <summary>
        /// Gets a single node from the node list at the specified index.
        /// </summary>		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedDescription("LD_Nodes_P_this[int" )]
		public Node this[int index]
		{
			get 
			{
				// An index out of range yields null instead of throwing; PrevVisible depends on
				// this.
				if ( index >= base.Count || index < 0 )
					return null;
				return (Node)this.List[index];
			}
		}

        /// <summary>
        /// Add a single node to the end of the collection.
        /// </summary>
        /// <param name="node">Node</param>
        /// <returns>Returns the added node.</returns>
		public Node Add( Node node )
		{
			// The owner is set before tracking starts so the node can find its parent and tree
			// from then on.
			node._ownerLeafs = this;
			InnerList.Add( node );
			if ( this._isTrackingViewState )
				((IStateManager)node).TrackViewState();
			return node;
		}

        /// <summary>
        /// Adds a collection of nodes to the existing collection.
        /// </summary>
        /// <param name="nodes">A collection of nodes.</param>
		public void AddRange( Nodes nodes )
		{
			foreach ( Node n in nodes ) 
			{
				this.Add( n );	
				// Add already starts tracking; here each node is also marked dirty so all its
				// values are saved.
				if ( _isTrackingViewState )
				{
					((IStateManager)n).TrackViewState();
					n.SetDirty();
				}
			}
		}

        /// <summary>
        /// Inserts a single node at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index into the collection.</param>
        /// <param name="node">The node to put into the collection.</param>
		public Node Insert( int index, Node node )
		{
			// An index past the end appends instead of throwing.
			if ( index >= this.List.Count )
				this.List.Add( node );
			else
				this.List.Insert( index, node );
			node._ownerLeafs = this;
			if ( _isTrackingViewState )
			{
				((IStateManager)node).TrackViewState();
				// Marked dirty so a node inserted during tracking is saved in full.
				node.SetDirty();
			}
			return node;
		}

        /// <summary>
        /// Adds a new node with the specified text and a default style.
        /// </summary>
        /// <param name="text">The text for the node.</param>
        /// <returns>Returns the new node.</returns>
		public Node Add(string text)
		{
			return Add( text, (Infragistics.WebUI.Shared.Style)null );
		}

        /// <summary>
        /// Adds a new node with the specified text and style.
        /// </summary>
        /// <param name="text">The text for the node.</param>
        /// <param name="style">The style for the node.</param>
        /// <returns>Returns the new node.</returns>
		public Node Add(string text, Infragistics.WebUI.Shared.Style style)
		{
			Node node = new Node( text, style );
			return Add(node);
		}

        /// <summary>
        /// Adds a new node with the specified text and tag data.
        /// </summary>
        /// <param name="text">The text for the new node</param>
        /// <param name="tag">The tag for the new node</param>
        /// <returns>Returns the new node.</returns>
		public Node Add( string text, object tag )
		{
			Node node = new Node( text, null );
			node.Tag = tag;
			return Add( node );
		}

        /// <summary>
        /// Inserts a node into the collection with the specified text at a particular index and default style.
        /// </summary>
        /// <param name="index">The index to put the new node.</param>
        /// <param name="text">The text of the new node.</param>
        /// <returns>Returns the new node.</returns>
		public Node Insert(int index, string text)
		{
			return Insert( index, text, null );
		}

        /// <summary>
        /// Inserts a node into the collection with the specified text and style at a particular index.
        /// </summary>
        /// <param name="index">The index to put the new node.</param>
        /// <param name="text">The text of the new node.</param>
        /// <param name="style">The style of the new node.</param>
        /// <returns>Returns the new node.</returns>
		public Node Insert(int index, string text, Infragistics.WebUI.Shared.Style style)
		{
			Node node = new Node( text, style );
			return Insert( index, node );
		}

        /// <summary>
        /// Sorts the collection.
        /// </summary>
        /// <param name="descendants">Specifies if children are also sorted.</param>
        /// <param name="caseSensitive">Specifies if the sort is case sensitive.</param>
        /// <returns>Returns sorted nodes.</returns>
		public Nodes Sort(bool descendants, bool caseSensitive )
		{
			// Set before sorting because the default comparers call CompareTo, which reads this
			// flag.
			bCaseSensitive = caseSensitive;

			// Sorting a copy and refilling the list keeps the same collection instance, so
			// references to it stay valid.
			ArrayList sortedNodes = new ArrayList( base.List );
			if ( caseSensitive )
				sortedNodes.Sort( System.Collections.Comparer.Default );
			else
				sortedNodes.Sort( System.Collections.CaseInsensitiveComparer.Default );

			this.List.Clear();
			foreach ( Node n in sortedNodes ) 
			{
				this.List.Add( n );
			}

			if ( descendants )
			{
				foreach ( Node n in List )
				{
					// Only existing child collections are sorted, which avoids creating empty
					// ones.
					if ( n.HasNodes )
						n.Nodes.Sort( descendants, caseSensitive );
				}
			}

			return this;

		}

		protected int Compare( Leaf leaf, Leaf pivot, bool bCaseSensitive )
		{
			return String.Compare( leaf.Text, pivot.Text,
				!bCaseSensitive, System.Globalization.CultureInfo.CurrentCulture );
		}
		
		private bool compare( string a, string b, bool bCase )
		{
			bool bMatches = false;
			bMatches = String.Compare( a, b, !bCase,
				System.Globalization.CultureInfo.CurrentCulture ) == 0;
			return bMatches;
		}

        /// <summary>
        /// Searches through the collection for a particular node matching the criteria.
        /// </summary>
        /// <param name="text">Text of the search.</param>
        /// <param name="dataTag">Data tag of the search.</param>
        /// <param name="startNode">Start of the search.</param>
        /// <param name="caseSensitive">Is the search case sensitive.</param>
        /// <returns></returns>
		public Node Search( string text, object dataTag, Node startNode, bool caseSensitive )
		{
			Node resultNode = null;
			// The search begins after startNode, so passing the last match finds the next one.
			if ( startNode != null )
				resultNode   = (Node)LeafCollection.GetNextLeafDepthFirst( startNode );
			else
				resultNode   = (Node)this.Index( 0 );
			// Walks depth first through every descendant, collapsed or not.
			while ( resultNode != null )
			{
				// Matching null text and data tag criteria
				if ( text  == null )
				{
					// both null; return first node found
					if ( dataTag == null || dataTag.Equals( resultNode.Tag ) )
						return resultNode;
				}
				else if ( compare( resultNode.Text, text, caseSensitive ) )
				{
					// node text matches passed in

					// the data tag is equal to null
					if ( dataTag == null )
						return resultNode;
					// data tag matches 
					if ( dataTag.Equals( resultNode.Tag ) )
						return resultNode;
				}
				resultNode = (Node)LeafCollection.GetNextLeafDepthFirst( resultNode );
			}
			// Always null here: reached only when nothing matched.
			return resultNode;
		}		

        /// <summary>
        /// Searches through the collection for a particular node with the targetURL specified.
        /// </summary>
        /// <param name="targetUrl">The target url to search by.</param>
        /// <param name="StartNode">Start node for the search.</param>
        /// <param name="CaseSensitive">Is the search case sensitive.</param>
        /// <returns></returns>
		public Node SearchByTargetURL( string targetUrl, Node StartNode, bool CaseSensitive )
		{
			Node resultNode = null;
			if ( StartNode != null )
				resultNode   = (Node)LeafCollection.GetNextLeafDepthFirst( StartNode );
			else
				resultNode   = this[0];
			while ( resultNode != null )
			{
				if ( compare( resultNode.TargetUrl , targetUrl, CaseSensitive ) )
					return resultNode;
				resultNode = (Node)LeafCollection.GetNextLeafDepthFirst( resultNode );
			}
			return resultNode;
		}

		#region IStateManager Members

		bool IStateManager.IsTrackingViewState
		{
			get { return this._isTrackingViewState; }
		}

		void IStateManager.LoadViewState(object savedState)
		{
			if ( savedState == null )
				return;
			ArrayList state = (ArrayList)savedState;
			int count = state.Count;
			//clear anything and rebuild fresh from viewstate
			Clear();
			for(int i=0;i<count;i++)
			{
				Node node = null;
				node = new Node();
				if(this._isTrackingViewState)
				{
					((IStateManager)node).TrackViewState();
				}
				// Added before loading so the node has its owner while its own state loads.
				Add(node);
				((IStateManager)node).LoadViewState(state[i]);
			}
		}

		void IStateManager.TrackViewState()
		{
			//track the collection changes themselves
			this._isTrackingViewState = true;
			//track changes to our members
			foreach(Node node in this.InnerList)
			{
				((IStateManager)node).TrackViewState();
			}
		}

		object IStateManager.SaveViewState()
		{
			if(this._saveAll)
			{
				// An empty collection saves nothing, so on the next post LoadViewState gets null
				// and leaves the list as built.
				if ( InnerList.Count == 0 )
					return null; // No changes, don't save this collection
				// save everything all the time
				ArrayList node_list = new ArrayList( base.Count );
				for(int i=0;i<base.Count;i++)
				{
					Node node = (Node)this.List[i];
					// Marking each node dirty makes it save all its values, not only changes since
					// tracking began.
					node.SetDirty();
					node_list.Add(((IStateManager)node).SaveViewState());
				}
				if(node_list.Count>0)
					return node_list;
				else
					return null;
			}
			else
				return null;
		}
    #endregion
    }
}
