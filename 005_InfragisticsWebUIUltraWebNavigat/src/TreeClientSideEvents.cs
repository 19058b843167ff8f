namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Web.UI;
	using System.ComponentModel;
	using System.Drawing.Design;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Design;

    /// <summary>
    /// Holds the browser-side script handler for each tree event. Each value is kept in a StateBag,
    /// so it round-trips through the page's view state along with the owning control.
    /// </summary>
    [Serializable()]
	public class TreeClientSideEvents : IStateManager
	{
        /// <summary>
        /// Assembly-qualified name of the designer editor for every handler property. Because it is
        /// a string, this assembly needs no compile-time reference to the design assembly.
        /// </summary>
        private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

        private bool _isTrackingViewState = false;
        private StateBag _viewState = null;
        /// <summary>
        /// Constructor
        /// </summary>
		public TreeClientSideEvents()
		{
		}

        #region Properties

		/// <summary>
		/// Client side event fired when a drag start.
		/// </summary>
        [ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_DragStart")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string DragStart
		{
			get
			{
				// An unset handler reads as null, not the empty string in DefaultValue.
				// CopyFromSerializable relies on null meaning "not set".
				object oVal = this.ViewState["DragStart"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				// Assigning null stores null in the StateBag. Getters then read it back as unset.
				this.ViewState["DragStart"] = (string)value;
			}
        }

		/// <summary>
		/// Client side event fired when a drag is in progress.
		/// </summary>
        [ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_Drag")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string Drag
		{
			get
			{
				object oVal = this.ViewState["Drag"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["Drag"] = (string)value;
			}
        }

		/// <summary>
		/// Client side event fired when a drop action occur.
		/// </summary>
        [ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_Drop")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string Drop
		{
			get
			{
				object oVal = this.ViewState["Drop"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["Drop"] = (string)value;
			}
        }

		/// <summary>
		/// Client side event fired when a drag end.
		/// </summary>
        [ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_DragEnd")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string DragEnd
		{
			get
			{
				object oVal = this.ViewState["DragEnd"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["DragEnd"] = (string)value;
			}
        }

		/// <summary>
		/// Client side event fired when an object is being dragged over another drop target. 
		/// </summary>
        [ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_DragEnter")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string DragEnter
		{
			get
			{
				object oVal = this.ViewState["DragEnter"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["DragEnter"] = (string)value;
			}
        }

		/// <summary>
		/// Client side event fired when an object is dragged away from the drop target.   
		/// </summary>
        [ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_DragLeave")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string DragLeave
		{
			get
			{
				object oVal = this.ViewState["DragLeave"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["DragLeave"] = (string)value;
			}
        }

		/// <summary>
		/// Client side event fired when an object is being dragged over the drop target.   
		/// </summary>
        [ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_DragOver")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string DragOver
		{
			get
			{
				object oVal = this.ViewState["DragOver"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["DragOver"] = (string)value;
			}
        }

		/// <summary>Client side event fired after the user has begun editing a node inside the ultrawebtree.</summary>
        [ClientSideEventArguments("treeId, nodeId")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_AfterBeginNodeEdit")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string AfterBeginNodeEdit
		{
			get
			{
				object oVal = this.ViewState["AfterBeginNodeEdit"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["AfterBeginNodeEdit"] = (string)value;
			}
        }

		/// <summary>Client side event fired after the user has finished editing a node inside the ultrawebtree.</summary>
        [ClientSideEventArguments("treeId, nodeId")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_AfterEndNodeEdit")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string AfterEndNodeEdit
		{
			get
			{
				object oVal = this.ViewState["AfterEndNodeEdit"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["AfterEndNodeEdit"] = (string)value;
			}
        }

		/// <summary>Client side event fired after the selected node has been changed.  This event is not cancellable.</summary>
        [ClientSideEventArguments("treeId, nodeId")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_AfterNodeSelectionChange")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string AfterNodeSelectionChange
		{
			get
			{
				object oVal = this.ViewState["AfterNodeSelectionChange"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["AfterNodeSelectionChange"] = (string)value;
			}
        }

		/// <summary>Client side event fired after a node has been updated through the webBag.</summary>
        [ClientSideEventArguments("treeId, nodeId")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_AfterNodeUpdate")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string AfterNodeUpdate
		{
			get
			{
				object oVal = this.ViewState["AfterNodeUpdate"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["AfterNodeUpdate"] = (string)value;
			}
        }

		/// <summary>Client side event fired before the user begins editing a node inside the ultrawebtree. This event is cancelable.</summary>
        [ClientSideEventArguments("treeId, nodeId")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_BeforeBeginNodeEdit")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string BeforeBeginNodeEdit
		{
			get
			{
				object oVal = this.ViewState["BeforeBeginNodeEdit"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["BeforeBeginNodeEdit"] = (string)value;
			}
        }

		/// <summary>Client side event fired just prior to the user finishing the edit of a node inside the ultrawebtree. This event is cancelable.</summary>
        [ClientSideEventArguments("treeId, nodeId, newValue")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_BeforeEndNodeEdit")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string BeforeEndNodeEdit
		{
			get
			{
				object oVal = this.ViewState["BeforeEndNodeEdit"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["BeforeEndNodeEdit"] = (string)value;
			}
        }

		/// <summary>Client side event fired just prior to the selected node being changed.  This event is cancelable.</summary>
        [ClientSideEventArguments("treeId, oldNodeId, newNodeId")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_BeforeNodeSelectionChange")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string BeforeNodeSelectionChange
		{
			get
			{
				object oVal = this.ViewState["BeforeNodeSelectionChange"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["BeforeNodeSelectionChange"] = (string)value;
			}
        }

		/// <summary>Client side event fired just prior to a node being updated through the webBag.  This event is cancelable.</summary>
        [ClientSideEventArguments("treeId, nodeId, newValue")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_BeforeNodeUpdate")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string BeforeNodeUpdate
		{
			get
			{
				object oVal = this.ViewState["BeforeNodeUpdate"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["BeforeNodeUpdate"] = (string)value;
			}
        }

		/// <summary>Client side event fired when check state of a checkbox changes.</summary>
        [ClientSideEventArguments("treeId, nodeId, bChecked")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_NodeChecked")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string NodeChecked
		{
			get
			{
				object oVal = this.ViewState["NodeChecked"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["NodeChecked"] = (string)value;
			}
        }
        /// <summary>Client side event fired when the user presses the 'key down' on the keyboard while in edit mode.</summary>
        [ClientSideEventArguments("treeId, nodeId, keyCode")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_EditKeyDown")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string EditKeyDown
		{
			get
			{
				object oVal = this.ViewState["EditKeyDown"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["EditKeyDown"] = (string)value;
			}
        }

		/// <summary>Client side event fired when the user presses the 'key up' on the keyboard while in edit mode.</summary>
        [ClientSideEventArguments("treeId, nodeId, keyCode")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_EditKeyUp")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string EditKeyUp
		{
			get
			{
				object oVal = this.ViewState["EditKeyUp"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["EditKeyUp"] = (string)value;
			}
        }

		/// <summary>
		/// Client side event fired when the tree is loaded.
		/// </summary>
        [ClientSideEventArguments("treeId")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_InitializeTree")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string InitializeTree
		{
			get
			{
				object oVal = this.ViewState["InitializeTree"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["InitializeTree"] = (string)value;
			}
        }

        /// <summary>Client side event fired when the user presses the 'key down' on the keyboard.</summary>
        [ClientSideEventArguments("treeId, keyCode")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_KeyDown")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string KeyDown
		{
			get
			{
				object oVal = this.ViewState["KeyDown"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["KeyDown"] = (string)value;
			}
        }

        /// <summary>Client side event fired when the user presses the 'key up' on the keyboard.</summary>
        [ClientSideEventArguments("treeId, keyCode")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_KeyUp")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string KeyUp
		{
			get
			{
				object oVal = this.ViewState["KeyUp"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["KeyUp"] = (string)value;
			}
        }

		/// <summary>Client side event fired after a node is clicked by the user.</summary>
        [ClientSideEventArguments("treeId, nodeId, button")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_NodeClick")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string NodeClick
		{
			get
			{
				object oVal = this.ViewState["NodeClick"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["NodeClick"] = (string)value;
			}
        }

		/// <summary>Client side event fired when the 'collapse' box of a node is clicked by the user to collapse the node. This event is cancelable.</summary>
        [ClientSideEventArguments("treeId, nodeId")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_NodeCollapse")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string NodeCollapse
		{
			get
			{
				object oVal = this.ViewState["NodeCollapse"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["NodeCollapse"] = (string)value;
			}
        }

		/// <summary>Client side event fired when the 'expand' box of a node is clicked by the user to expand the node. This event is cancelable.</summary>
        [ClientSideEventArguments("treeId, nodeId")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_NodeExpand")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string NodeExpand
		{
			get
			{
				object oVal = this.ViewState["NodeExpand"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["NodeExpand"] = (string)value;
			}
        }


		/// <summary>Client side event fired when <b>DemandLoadOnClick</b> is <b>True</b>, the <b>DemandLoadUrl</b> is not filled, and the node is clicked by the user.</summary>
        [ClientSideEventArguments("treeId, nodeId")]
        [LocalizedDescription("LD_TreeClientSideEvents_P_DemandLoad")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), NotifyParentProperty(true), DefaultValue("")]
		public string DemandLoad
		{
			get
			{
				object oVal = this.ViewState["DemandLoad"];
				if( oVal != null )
					return (string)oVal;
				else
					return null;
			}
			set
			{
				this.ViewState["DemandLoad"] = (string)value;
			}
        }
        #endregion

        #region Overridden methods
        /// <summary>
		/// Returns an empty string.
		/// </summary>
		/// <returns>Returns string</returns>
		public override string ToString() 
		{
			// Returns an empty string so the designer's property grid shows nothing for this
			// object instead of its type name.
			return ""; 
        }
        #endregion

        #region Public Methods
		/// <summary>
		/// Resets all client side settings, restoring them to their default values.
		/// </summary>
		public void Reset()
		{
            // Assigns the empty string rather than null. An empty value counts as set, so
            // CopyFromSerializable will copy it over an existing handler. The seven drag handlers
            // are not listed here and keep their values.
            this.AfterBeginNodeEdit = "";
            this.AfterEndNodeEdit = "";
            this.AfterNodeSelectionChange = "";
            this.AfterNodeUpdate = "";
            this.BeforeBeginNodeEdit = "";
            this.BeforeEndNodeEdit = "";
            this.BeforeNodeSelectionChange = "";
            this.BeforeNodeUpdate = "";
            this.NodeChecked = "";
            this.EditKeyDown = "";
            this.EditKeyUp = "";
			this.InitializeTree = "";
            this.KeyDown = "";
            this.KeyUp = "";
            this.NodeClick = "";
            this.NodeCollapse = "";
            this.NodeExpand = "";
            this.DemandLoad = "";
		}

		/// <summary>
		/// Copy data from ClientSideEvents object to current object.
		/// </summary>
		/// <param name="passin">ClientSideEvents</param>
		public TreeClientSideEvents CopyFrom( TreeClientSideEvents passin )
		{
            // Copies every listed handler, null included, so unset handlers in passin clear the
            // handlers here. The drag handlers are not copied. The return value is passin, not
            // this object.
            this.AfterBeginNodeEdit = passin.AfterBeginNodeEdit;
            this.AfterEndNodeEdit = passin.AfterEndNodeEdit;
            this.AfterNodeSelectionChange = passin.AfterNodeSelectionChange;
            this.AfterNodeUpdate = passin.AfterNodeUpdate;
            this.BeforeBeginNodeEdit = passin.BeforeBeginNodeEdit;
            this.BeforeEndNodeEdit = passin.BeforeEndNodeEdit;
            this.BeforeNodeSelectionChange = passin.BeforeNodeSelectionChange;
            this.BeforeNodeUpdate = passin.BeforeNodeUpdate;
            this.NodeChecked = passin.NodeChecked;
            this.EditKeyDown = passin.EditKeyDown;
            this.EditKeyUp = passin.EditKeyUp;
			this.InitializeTree = passin.InitializeTree;
            this.KeyDown = passin.KeyDown;
            this.KeyUp = passin.KeyUp;
            this.NodeClick = passin.NodeClick;
            this.NodeCollapse = passin.NodeCollapse;
            this.NodeExpand = passin.NodeExpand;
        this.DemandLoad = passin.DemandLoad;

			return passin;
		}

        /// <summary>
        /// Does a copy while NOT overwriting current attributes/properties if the attributes/properties are not set in the 'passin' parameter
        /// </summary>
        internal TreeClientSideEvents CopyFromSerializable( TreeClientSideEvents passin )
		{
            // Only handlers that are non-null in passin are copied. Null means unset, so existing
            // values survive. An empty string counts as set and does overwrite. The drag handlers
            // are not copied.
            if(passin.AfterBeginNodeEdit != null ) this.AfterBeginNodeEdit = passin.AfterBeginNodeEdit;
            if(passin.AfterEndNodeEdit != null ) this.AfterEndNodeEdit = passin.AfterEndNodeEdit;
            if(passin.AfterNodeSelectionChange != null ) this.AfterNodeSelectionChange = passin.AfterNodeSelectionChange;
            if(passin.AfterNodeUpdate != null ) this.AfterNodeUpdate = passin.AfterNodeUpdate;
            if(passin.BeforeBeginNodeEdit != null ) this.BeforeBeginNodeEdit = passin.BeforeBeginNodeEdit;
            if(passin.BeforeEndNodeEdit != null ) this.BeforeEndNodeEdit = passin.BeforeEndNodeEdit;
            if(passin.BeforeNodeSelectionChange != null ) this.BeforeNodeSelectionChange = passin.BeforeNodeSelectionChange;
            if(passin.BeforeNodeUpdate != null ) this.BeforeNodeUpdate = passin.BeforeNodeUpdate;
            if(passin.NodeChecked != null ) this.NodeChecked = passin.NodeChecked;
            if(passin.EditKeyDown != null ) this.EditKeyDown = passin.EditKeyDown;
            if(passin.EditKeyUp != null ) this.EditKeyUp = passin.EditKeyUp;
			if(passin.InitializeTree != null ) this.InitializeTree = passin.InitializeTree;
            if(passin.KeyDown != null ) this.KeyDown = passin.KeyDown;
            if(passin.KeyUp != null ) this.KeyUp = passin.KeyUp;
            if(passin.NodeClick != null ) this.NodeClick = passin.NodeClick;
            if(passin.NodeCollapse != null ) this.NodeCollapse = passin.NodeCollapse;
            if(passin.NodeExpand != null ) this.NodeExpand = passin.NodeExpand;
            if(passin.DemandLoad != null ) this.DemandLoad = passin.DemandLoad;

			return passin;
		}
		#endregion

        #region IStateManager Members
        /// <summary>
        /// The StateBag is created lazily on first access. Until then, SaveViewState has nothing to
        /// save and returns null.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected StateBag ViewState
        {
            get
            {
                if (_viewState == null)
                {
                    // The false argument makes keys case-sensitive, so "KeyDown" and "keydown"
                    // would be separate entries.
                    _viewState = new StateBag(false);
                    // A bag created after TrackViewState was called must start tracking at once.
                    // Otherwise changes made now would be left out of the saved state.
                    if (_isTrackingViewState)
                        ((IStateManager)_viewState).TrackViewState();
                }
                return _viewState;
            }
        }
        bool IStateManager.IsTrackingViewState
        {
            get { return this._isTrackingViewState; }
        }

        /// <summary>
        /// Goes through the ViewState property so a bag exists to load into, even if none was
        /// created yet.
        /// </summary>
        void IStateManager.LoadViewState(object savedState)
        {
            ((IStateManager)ViewState).LoadViewState(savedState);
        }

        object IStateManager.SaveViewState()
        {
            // Returns null when no handler was ever touched, which adds nothing to the page's view
            // state.
            if (_viewState != null)
                return ((IStateManager)_viewState).SaveViewState();
            else
                return null;
        }

        void IStateManager.TrackViewState()
        {
            // The flag is recorded even when no bag exists yet, so a bag created later still
            // starts tracking.
            _isTrackingViewState = true;
            if (_viewState != null)
                ((IStateManager)_viewState).TrackViewState();
        }
        #endregion
    }


}
