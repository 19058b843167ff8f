namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.Drawing;
	using System.Text;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;

	/// <summary>
	/// The state of one tree or menu: every property of the control reads and writes through
	/// it, and the renderers read it. Settings live in a StateBag that goes into the control's
	/// view state together with the nodes or items; the per-request values (owner, client,
	/// class names, event flags, position) are plain fields set before rendering.
	/// </summary>
	internal class RenderProps : IStateManager
	{
		internal UltraWebTree webTree;
		internal UltraWebMenu webMenu;
		internal WebControl owner;
		internal ProjectProps projectProps;
		internal Styles styles;
		internal bool enableViewState = true;
		internal Node scrollNode;

		private StateBag viewState;
		private bool tracking;
		private TreeRenderProps treeProps;
		private MenuRenderProps menuProps;
		private TreeClientSideEvents treeClientSideEvents;
		private MenuClientSideEvents menuClientSideEvents;
		private ExpandEffects expandEffects;
		private Margin nodeMargins;
		private Padding nodePaddings;

		public Nodes Nodes;
		public Items Items;
		public Levels Levels;
		public Infragistics.WebUI.Shared.Style Style;
		public Node SelectedNode;
		public Infragistics.Shared.ClientMachine Client;
		public string Name;
		public string UniqueID;
		public string Browser;
		public string Left;
		public string Top;
		public string Position;
		public bool DesignMode;
		public bool Demo;
		public bool IsNavStudio;
		public bool Enabled = true;
		public bool Visible = true;
		public bool FireNodeDroppedEvent;
		public bool FireNodeChangedEvent;
		public bool FireNodeClickedEvent;
		public bool FireNodeExpandedEvent;
		public bool FireNodeCollapsedEvent;
		public bool FireNodeSelectionChangedEvent;
		public bool FireNodeCheckedEvent;
		public bool FireDemandLoadEvent;
		public bool FireMenuItemClickedEvent;
		public bool FireMenuItemCheckedEvent;

		internal StateBag ViewState
		{
			get
			{
				if (viewState == null)
				{
					// Created on first use; when tracking is already on, the new bag tracks too,
					// otherwise later changes would not be marked dirty and would not be saved.
					viewState = new StateBag(false);
					if (tracking)
						((IStateManager)viewState).TrackViewState();
				}
				return viewState;
			}
		}

		private T Get<T>(string key, T defaultValue)
		{
			object o = ViewState[key];
			// A missing value, or one of another type, gives the default; an int stored under a
			// bool key reads as the default.
			return o is T ? (T)o : defaultValue;
		}

		private void Set(string key, object value)
		{
			ViewState[key] = value;
		}

		public ProjectProps ProjectProps { get { return projectProps; } }
		public Styles Styles { get { return styles; } }

		public bool IsMenu()
		{
			// A null projectProps counts as a tree.
			return projectProps != null && projectProps.IsMenu();
		}

		public TreeRenderProps TreeProps
		{
			get
			{
				if (treeProps == null)
					treeProps = new TreeRenderProps(this);
				return treeProps;
			}
		}

		/// <summary>
		/// The menu's own settings; a tree has none.
		/// </summary>
		public MenuRenderProps MenuProps
		{
			get
			{
				// Stays null for a tree, so every caller must check for null; once projectProps
				// says menu, the next read creates it.
				if (menuProps == null && IsMenu())
					menuProps = new MenuRenderProps(this);
				return menuProps;
			}
		}

		public TreeClientSideEvents TreeClientSideEvents
		{
			get
			{
				if (treeClientSideEvents == null)
				{
					treeClientSideEvents = new TreeClientSideEvents();
					// Starts tracking at once if this object already tracks, so handlers set
					// afterwards are saved.
					if (tracking)
						((IStateManager)treeClientSideEvents).TrackViewState();
				}
				return treeClientSideEvents;
			}
			set { treeClientSideEvents = value; }
		}

		public MenuClientSideEvents MenuClientSideEvents
		{
			get
			{
				if (menuClientSideEvents == null)
				{
					menuClientSideEvents = new MenuClientSideEvents();
					if (tracking)
						((IStateManager)menuClientSideEvents).TrackViewState();
				}
				return menuClientSideEvents;
			}
			set { menuClientSideEvents = value; }
		}

		public ExpandEffects ExpandEffects
		{
			get
			{
				// Gets the tracking flag only at creation; TrackViewState below does not reach
				// this, NodeMargins or NodePaddings.
				if (expandEffects == null)
					expandEffects = new ExpandEffects(tracking);
				return expandEffects;
			}
			set { expandEffects = value; }
		}

		public Margin NodeMargins
		{
			get
			{
				if (nodeMargins == null)
					nodeMargins = new Margin(tracking);
				return nodeMargins;
			}
			set { nodeMargins = value; }
		}

		public Padding NodePaddings
		{
			get
			{
				if (nodePaddings == null)
					nodePaddings = new Padding(tracking);
				return nodePaddings;
			}
			set { nodePaddings = value; }
		}

		#region Settings kept in view state
		public bool AutoPostBack { get { return Get("AutoPostBack", false); } set { Set("AutoPostBack", value); } }
		public bool CheckBoxes { get { return Get("CheckBoxes", false); } set { Set("CheckBoxes", value); } }
		/// <summary>
		/// Defaults are returned without being stored, so an untouched setting adds nothing to view
		/// state.
		/// </summary>
		public bool CompactRendering { get { return Get("CompactRendering", true); } set { Set("CompactRendering", value); } }
		public bool DataKeyOnClient { get { return Get("DataKeyOnClient", false); } set { Set("DataKeyOnClient", value); } }
		public bool Editable { get { return Get("Editable", false); } set { Set("Editable", value); } }
		public bool Expandable { get { return Get("Expandable", true); } set { Set("Expandable", value); } }
		public bool ExpandImagesVisible { get { return Get("ExpandImagesVisible", true); } set { Set("ExpandImagesVisible", value); } }
		public bool ExpandOnClick { get { return Get("ExpandOnClick", false); } set { Set("ExpandOnClick", value); } }
		public bool MergeStyles { get { return Get("MergeStyles", true); } set { Set("MergeStyles", value); } }
		public bool RenderAnchors { get { return Get("RenderAnchors", false); } set { Set("RenderAnchors", value); } }
		public bool Section508Compliant { get { return Get("Section508Compliant", false); } set { Set("Section508Compliant", value); } }
		public bool Selectable { get { return Get("Selectable", true); } set { Set("Selectable", value); } }
		public bool SingleBranchExpand { get { return Get("SingleBranchExpand", false); } set { Set("SingleBranchExpand", value); } }
		public int Indentation { get { return Get("Indentation", 20); } set { Set("Indentation", value); } }
		public int InitialExpandDepth { get { return Get("InitialExpandDepth", 0); } set { Set("InitialExpandDepth", value); } }
		public int MaxDataBindDepth { get { return Get("MaxDataBindDepth", -1); } set { Set("MaxDataBindDepth", value); } }
		public int ScrollTop { get { return Get("ScrollTop", 0); } set { Set("ScrollTop", value); } }
		public int ItemPaddingTop { get { return Get("ItemPaddingTop", 2); } set { Set("ItemPaddingTop", value); } }
		public int ItemSpacingTop { get { return Get("ItemSpacingTop", 1); } set { Set("ItemSpacingTop", value); } }
		public int ItemPaddingSubMenus { get { return Get("ItemPaddingSubMenus", 2); } set { Set("ItemPaddingSubMenus", value); } }
		public int ItemSpacingSubMenus { get { return Get("ItemSpacingSubMenus", 0); } set { Set("ItemSpacingSubMenus", value); } }
		public ExpandAnimation ExpandAnimation { get { return Get("ExpandAnimation", ExpandAnimation.Decelerate); } set { Set("ExpandAnimation", value); } }
		public LoadOnDemand LoadOnDemand { get { return Get("LoadOnDemand", LoadOnDemand.NotSet); } set { Set("LoadOnDemand", value); } }
		public WebTreeTarget WebTreeTarget { get { return Get("WebTreeTarget", WebTreeTarget.HierarchicalTree); } set { Set("WebTreeTarget", value); } }
		public TextAlignment TopAlignment { get { return Get("TopAlignment", TextAlignment.Left); } set { Set("TopAlignment", value); } }
		public string LoadOnDemandPrompt { get { return Get("LoadOnDemandPrompt", "<b>Loading...</b>"); } set { Set("LoadOnDemandPrompt", value); } }
		/// <summary>
		/// T is given explicitly because a null default alone does not fix its type.
		/// </summary>
		public string TargetUrl { get { return Get<string>("TargetUrl", null); } set { Set("TargetUrl", value); } }
		public string TargetFrame { get { return Get<string>("TargetFrame", null); } set { Set("TargetFrame", value); } }
		public string ImageDirectory { get { return Get("ImageDirectory", ""); } set { Set("ImageDirectory", value); } }
		public string ExpandImage { get { return Get("ExpandImage", ""); } set { Set("ExpandImage", value); } }
		public string CollapseImage { get { return Get("CollapseImage", ""); } set { Set("CollapseImage", value); } }
		public string DefaultImage { get { return Get("DefaultImage", ""); } set { Set("DefaultImage", value); } }
		public string LeafNodeImageUrl { get { return Get("LeafNodeImageUrl", ""); } set { Set("LeafNodeImageUrl", value); } }
		public string ParentNodeImageUrl { get { return Get("ParentNodeImageUrl", ""); } set { Set("ParentNodeImageUrl", value); } }
		public string RootNodeImageUrl { get { return Get("RootNodeImageUrl", ""); } set { Set("RootNodeImageUrl", value); } }
		public string CheckedImage { get { return Get("CheckedImage", ""); } set { Set("CheckedImage", value); } }
		public string UncheckedImage { get { return Get("UncheckedImage", ""); } set { Set("UncheckedImage", value); } }
		public string SubMenuImage { get { return Get("SubMenuImage", ""); } set { Set("SubMenuImage", value); } }
		public string ScrollImageTop { get { return Get("ScrollImageTop", ""); } set { Set("ScrollImageTop", value); } }
		public string ScrollImageBottom { get { return Get("ScrollImageBottom", ""); } set { Set("ScrollImageBottom", value); } }
		public string ScrollImageTopDisabled { get { return Get("ScrollImageTopDisabled", ""); } set { Set("ScrollImageTopDisabled", value); } }
		public string ScrollImageBottomDisabled { get { return Get("ScrollImageBottomDisabled", ""); } set { Set("ScrollImageBottomDisabled", value); } }
		public string JavaScriptFileNameCommon { get { return Get("JavaScriptFileNameCommon", Infragistics.WebUI.Shared.Util.ClientScript.JS_Common_Path); } set { Set("JavaScriptFileNameCommon", value); } }
		public string CssClass { get { return Get("CssClass", ""); } set { Set("CssClass", value); } }
		public string DefaultItemClass { get { return Get("DefaultItemClass", ""); } set { Set("DefaultItemClass", value); } }
		public string DefaultIslandClass { get { return Get("DefaultIslandClass", ""); } set { Set("DefaultIslandClass", value); } }
		public string DisabledClass { get { return Get("DisabledClass", ""); } set { Set("DisabledClass", value); } }
		public string NodeEditClass { get { return Get("NodeEditClass", ""); } set { Set("NodeEditClass", value); } }
		public string HiliteClass { get { return Get("HiliteClass", ""); } set { Set("HiliteClass", value); } }
		public string HoverClass { get { return Get("HoverClass", ""); } set { Set("HoverClass", value); } }
		public string SeparatorClass { get { return Get("SeparatorClass", ""); } set { Set("SeparatorClass", value); } }
		#endregion

		/// <summary>
		/// Name becomes UniqueID less every character that is not a letter, digit or '_', so it
		/// can name script variables and element ids ("Form1:Tree$1" gives "Form1Tree1").
		/// </summary>
		public void CleanName()
		{
			StringBuilder sb = new StringBuilder();
			// A null UniqueID gives an empty Name. Dropping characters can make ids meet: "a:b"
			// and "a$b" both give "ab".
			foreach (char c in UniqueID ?? string.Empty)
				if (char.IsLetterOrDigit(c) || c == '_')
					sb.Append(c);
			Name = sb.ToString();
		}

		private static string Pick(string userClass, string generated)
		{
			// Both null and "" fall back to the generated name.
			return userClass != null && userClass.Length > 0 ? userClass : generated;
		}

		/// <summary>
		/// Gives each tree style its class name, built from Name (e.g. "Tree1Node"); a class set
		/// on the control for disabled or edited nodes is used as it is.
		/// </summary>
		public void SetTreeClasses()
		{
			TreeRenderProps t = TreeProps;
			// These four are rebuilt on every call; a class set on the control does not apply to
			// them.
			t.NodeClass = Name + "Node";
			t.RootNodeClass = Name + "Root";
			t.ParentNodeClass = Name + "Parent";
			t.LeafNodeClass = Name + "Leaf";
			t.IslandClass = Pick(DefaultIslandClass, Name + "Island");
			t.DisabledClass = Pick(DisabledClass, Name + "Disabled");
			t.NodeEditClass = Pick(NodeEditClass, Name + "Edit");
			// The selected and hover classes are filled only when empty, so a value already
			// assigned survives repeated calls.
			if (t.SelectedNodeClass == null || t.SelectedNodeClass.Length == 0)
				t.SelectedNodeClass = Name + "Sel";
			if (t.HoverNodeClass == null || t.HoverNodeClass.Length == 0)
				t.HoverNodeClass = Pick(HoverClass, Name + "Hover");
		}

		/// <summary>
		/// Gives each menu style its class name, built from Name (e.g. "Menu1Item"); classes set
		/// on the control for disabled, hover and separator items are used as they are.
		/// </summary>
		public void SetMenuClasses()
		{
			MenuRenderProps m = MenuProps;
			// A tree has no menu props, so there are no classes to set.
			if (m == null)
				return;
			m.ItemClass = Name + "Item";
			m.HoverItemClass = Pick(HoverClass, Name + "Hover");
			m.TopSelectedStyleClass = Name + "TopSel";
			m.DisabledClass = Pick(DisabledClass, Name + "Disabled");
			m.IslandClass = Pick(DefaultIslandClass, Name + "Island");
			m.SeparatorClass = Pick(SeparatorClass, Name + "Sep");
			m.TopLevelParentItemClass = Name + "TopParent";
			m.TopLevelLeafItemClass = Name + "TopLeaf";
			m.ParentItemClass = Name + "Parent";
			m.LeafItemClass = Name + "Leaf";
		}

		/// <summary>
		/// The tree's plain default look: a bordered white island, a small sans-serif font, and
		/// navy-on-white selection.
		/// </summary>
		public void InitializeDefaultTreeStyles()
		{
			// Sets only these properties; anything set earlier stays.
			TreeRenderProps t = TreeProps;
			t.IslandStyle.BackColor = Color.White;
			t.IslandStyle.BorderStyle = BorderStyle.Solid;
			t.IslandStyle.BorderWidth = Unit.Pixel(1);
			t.IslandStyle.BorderColor = Color.Gray;
			t.NodeStyle.Font.Name = "Verdana";
			t.NodeStyle.Font.Size = FontUnit.Point(8);
			t.SelectedNodeStyle.BackColor = Color.Navy;
			t.SelectedNodeStyle.ForeColor = Color.White;
			t.HoverNodeStyle.Font.Underline = true;
		}

		/// <summary>
		/// The menu's plain default look: grey items with a small sans-serif font, dark blue hover.
		/// </summary>
		public void InitializeDefaultMenuStyles()
		{
			MenuRenderProps m = MenuProps;
			if (m == null)
				return;
			m.ItemStyle.BackColor = Color.LightGray;
			m.ItemStyle.Font.Name = "Verdana";
			m.ItemStyle.Font.Size = FontUnit.Point(8);
			m.IslandStyle.BorderStyle = BorderStyle.Outset;
			m.IslandStyle.BorderWidth = Unit.Pixel(1);
			m.HoverItemStyle.BackColor = Color.DarkBlue;
			m.HoverItemStyle.ForeColor = Color.White;
		}

		#region IStateManager
		bool IStateManager.IsTrackingViewState
		{
			get { return tracking; }
		}

		void IStateManager.TrackViewState()
		{
			// The flag is set first, so parts created later through the lazy getters also start
			// tracking.
			tracking = true;
			if (viewState != null) ((IStateManager)viewState).TrackViewState();
			if (Nodes != null) ((IStateManager)Nodes).TrackViewState();
			if (Items != null) ((IStateManager)Items).TrackViewState();
			if (treeClientSideEvents != null) ((IStateManager)treeClientSideEvents).TrackViewState();
			if (menuClientSideEvents != null) ((IStateManager)menuClientSideEvents).TrackViewState();
		}

		/// <summary>
		/// Saves the settings, the nodes or items, and the client-side events; null when none
		/// of them has anything to keep.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			// Slot order (settings, nodes, items, tree events, menu events) must match the indices
			// read in LoadViewState.
			object[] state = new object[5];
			state[0] = viewState == null ? null : ((IStateManager)viewState).SaveViewState();
			state[1] = Nodes == null ? null : ((IStateManager)Nodes).SaveViewState();
			state[2] = Items == null ? null : ((IStateManager)Items).SaveViewState();
			state[3] = treeClientSideEvents == null ? null : ((IStateManager)treeClientSideEvents).SaveViewState();
			state[4] = menuClientSideEvents == null ? null : ((IStateManager)menuClientSideEvents).SaveViewState();
			// When every slot is null, null is returned so nothing is stored for this object.
			foreach (object o in state)
				if (o != null)
					return state;
			return null;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			object[] state = savedState as object[];
			// Anything but a five-element array, including the null returned when nothing was
			// saved, is ignored.
			if (state == null || state.Length != 5)
				return;
			// Goes through the ViewState property rather than the field, so a bag exists to load
			// into.
			if (state[0] != null) ((IStateManager)ViewState).LoadViewState(state[0]);
			// Nodes and Items must be assigned before loading; while null, their saved state is
			// dropped.
			if (state[1] != null && Nodes != null) ((IStateManager)Nodes).LoadViewState(state[1]);
			if (state[2] != null && Items != null) ((IStateManager)Items).LoadViewState(state[2]);
			// The properties create the events objects when needed, so saved handlers are always
			// restored.
			if (state[3] != null) ((IStateManager)TreeClientSideEvents).LoadViewState(state[3]);
			if (state[4] != null) ((IStateManager)MenuClientSideEvents).LoadViewState(state[4]);
		}
		#endregion
	}
}
