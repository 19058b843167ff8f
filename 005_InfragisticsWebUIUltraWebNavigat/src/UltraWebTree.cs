namespace Infragistics.WebUI.UltraWebNavigator
{
    using System;
    using System.Collections;
	using System.Data;
	using System.Xml;
	using System.IO;
	using System.Text;
	using System.ComponentModel;
	using System.Drawing.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
    using Infragistics.WebUI.Shared;
    using System.Diagnostics;

	/// <summary> Defines an instance of the UltraWebTree control.</summary>
    [ToolboxData("<{0}:UltraWebTree runat=server></{0}:UltraWebTree>")]
    [DefaultProperty("Nodes")]
    [DefaultEvent("NodeClicked")]
    [ParseChildren(true)]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [UltraLicense("UltraWebNavigator")]
    [Designer("Infragistics.WebUI.UltraWebTree.Design.UltraTreeDesigner,Infragistics.WebUI.UltraWebTree.v6.1.Design, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [Infragistics.WebUI.Design.IntellisenseTargetNamespaceAttribute("http://schemas.webcontrols.example/ASPNET/WebControls/WebTree")]
	public partial class UltraWebTree : WebControl, IPostBackDataHandler, IPostBackEventHandler, 
		IUltraLicensedComponent, Infragistics.WebUI.Design.IGetClientSideEvents,
		Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization , ISmartCallbackRender 
	{
        /// <summary>
        /// Denotes the default image directory
        /// </summary>
        internal const string ImageDirectoryDefault = "/ig_common/images/";
        /// <summary>
        /// The default expand image.
        /// </summary>
        internal static string TreeExpandImage = "ig_treePlus.gif";
        /// <summary>
        /// The default collapse image.
        /// </summary>
        internal static string TreeCollapseImage = "ig_treeMinus.gif";

		/// <summary>
		/// The default tree script file.
		/// </summary>
		internal static string JavaScriptFileNameDefault = "/ig_common/20061/scripts/ig_webtree.js";
		
		/// <summary>
		/// The general rendering properties
		/// </summary>
		internal RenderProps rp = null;  
 
		

		/// <summary>
		/// Indicates that the navigator should start loading its data from a XML file automatically.
		/// </summary>
		private String fileUrl;

		/// <summary>
		/// TreeNodeClient service cursor
		/// </summary>
		private Cursors cursor = Infragistics.WebUI.Shared.Cursors.Auto;
	
		/// <summary>
		/// Auto postback flags
		/// </summary>
		private WebTreeAutoPostback autoPostBackFlags = null;

        /// <summary>
        /// Indicates which data is loaded from an XML file.
        /// </summary>
        private FileFlags fileFlags = FileFlags.StylesAndItems;

		/// <summary>
		/// The xsl file used to transform the file specified by the FileUrl property prior to the TreeNodeClient loading it.
		/// </summary>
		private String xslFile = "";

		/// <summary>
		/// The rendering object responsible for rendering the tree.
		/// </summary>
		private NavRendererBase renderer = null;

        /// <summary>
        /// Created in the constructor. LoadViewState points it at the current render properties.
        /// </summary>
        private DataBinding dataBinding = null;  

		/// <summary>
		/// Used to specify the data source table/view/filter of an indirect datasource.
		/// </summary>
		private String dataMember = null;		

		/// <summary>
		/// The data source of the TreeNodeClient.
		/// </summary>
		private Object dataSource = null;

		/// <summary>
		/// Holds the serialized xml data structure
		/// </summary>
		private String _value = "";
	
		/// <summary>
		/// For smart callbacks.. stores the __CALLBACKPARAM value.
		/// </summary>
		private string _callbackParam = "";
	

		/// <summary>
		/// Constructor. Initializes an instance of the UltraWebTree class.
		/// </summary>
		public UltraWebTree()
		{
			// rp is created first because almost every property reads or writes through it.
			rp = new RenderProps();
			rp.webTree = this;
			rp.ImageDirectory = ImageDirectoryDefault;
			
			try
			{
				// A NullReferenceException from validation is swallowed and license stays null.
				// Dispose and the License property both tolerate null.
				license = System.ComponentModel.LicenseManager.Validate(typeof(UltraWebTree), this) as UltraLicense;
			}
			catch(NullReferenceException)
			{
			}

			rp.Nodes = new Nodes();
			rp.styles = new Styles();
			rp.Levels = new Levels();
			rp.Style = new Infragistics.WebUI.Shared.Style(false);

			rp.projectProps = new ProjectProps();

			dataBinding = new DataBinding(this);
			
			rp.CollapseImage = TreeCollapseImage;
			rp.ExpandImage = TreeExpandImage;

			// Design-mode detection and node ownership are set up during Init rather than here,
			// because Site and Page are not yet available in the constructor.
			Init += new EventHandler(this.Control_Init);
		}

		/// <summary>
		/// Subclass (init) ...
		/// </summary>
		/// <param name="sender">The object raising the event.</param>
		/// <param name="e">The event arguments.</param>
		private void Control_Init(object sender, System.EventArgs e)
		{
			System.Web.UI.Page p;
			p = this.Page;
			// Design mode counts as set when either the control or its page is sited in a
			// designer.
			if ((base.Site != null && base.Site.DesignMode) ||
				(p != null && p.Site != null && p.Site.DesignMode))
			{	// Design Mode
				rp.DesignMode = true;
			}

			// Gives the node collection this control as its owner before any postback or binding
			// work uses it.
			this.Nodes.setControl(this);

			if (renderer == null)
				return;
		}

		/// <summary>
		/// Subclass (CreateControlStyle)...
		/// </summary>
		/// <returns>A reference to the base style.</returns>
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			// WebControl.ControlStyle returns this object, so base style properties such as Width
			// and BackColor write straight into rp.Style.
			return rp.Style;
		}

		/// <summary>
		/// [Developer Constructor]  Indicates the postion of vertical scroll.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_ScrollTop"),
		DefaultValue(0)
		]
		public int ScrollTopPos
		{
			get
			{
				return rp.ScrollTop;
			}
			set
			{
				rp.ScrollTop = value;
			}
		}

		/// <summary>
		/// [TreeId Constructor] Determines whether the tree is rendered section 508
		/// compliant. The default is false. [Experimental] 
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_Section508Compliant"),
		DefaultValue(false)
		]
		public bool Section508Compliant
		{
			get
			{
				return rp.Section508Compliant;
			}
			set
			{
				rp.Section508Compliant = value;
			}
		}

		/// <summary>
		/// [Developer Constructor] Determines whether nodes in the tree can be dragged
		/// to another position using the mouse. To handle the drop event use the 
		/// ClientSideEvents.NodeDropped property in client-side script OR
		/// use the NodeDropped event in a server-side method for postback.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_AllowDrag"),
		DefaultValue(false)
		]
		public bool AllowDrag
		{
			get
			{
				return rp.TreeProps.AllowDrag;
			}
			set
			{
				rp.TreeProps.AllowDrag = value;
			}
		}

		/// <summary>
		/// [Developer Constructor] Determines whether nodes can be dropped
		/// onto the tree using the mouse. To handle the drop event use the 
		/// ClientSideEvents.NodeDropped property in client-side script OR
		/// use the NodeDropped event in a server-side method for postback.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_AllowDrop1"),
		DefaultValue(false)
		]
		public bool AllowDrop
		{
			get
			{
				return rp.TreeProps.AllowDrop;
			}
			set
			{
				rp.TreeProps.AllowDrop = value;
			}
		}

		/// <summary>
		/// [Developer Constructor]  Indicates the default URL location for the active
		///   node of <b>UltraWebTree</b> control.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_TargetUrl"),
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string TargetUrl
		{
			get
			{
				return rp.TargetUrl;
			}
			set
			{
				rp.TargetUrl = value;
			}
		}

		/// <summary>
		/// [Developer Constructor]  Indicates the target frame into which the
		///   hyperlink should be opened.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_TargetFrame"),
		]
		public string TargetFrame
		{
			get
			{
				return rp.TargetFrame;
			}
			set
			{
				rp.TargetFrame = value;
			}
		}

        /// <summary>
        /// [Developer Contructor] Gets/sets the maximum nested levels to data bind a data source with a recursive data structure.
        /// </summary>
        [LocalizedCategory("LC_Data"), 
        LocalizedDescription("LD_MaxDataBindDepth"),
        DefaultValue(-1)]
        public int MaxDataBindDepth
        {
            get { return rp.MaxDataBindDepth; }
            set
            {
                rp.MaxDataBindDepth = value;
            }
        }

		/// <summary> [Developer Constructor]  Indicates how deep the initial expansion will go.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_InitialExpandDepth"),
		DefaultValue(0)
		]
		public int InitialExpandDepth
		{
			get
			{
				return rp.InitialExpandDepth;
			}
			set
			{
				rp.InitialExpandDepth = value;
			}
		}

		/// <summary>
		/// Indicates which nodes are checked.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public System.Collections.ArrayList CheckedNodes
		{
			get
			{
				ArrayList al = new ArrayList();
				Node n;
				// Walks every node the tree's own enumerator yields. A new list is built on each
				// call, and it is empty when nothing is checked.
				foreach(Object o in this)
				{
					n = (Node)o;
					if (n.Checked)
					{
						al.Add(n);
					}
				}
				return al;
			}
		}

		/// <summary>
		/// [Developer Constructor]  Indicates the image you want displayed
		///   by default just prior to a leaf <b>Tree Node</b>'s expand/collapse image. The image can
		///   be a GIF, JPG or PNG.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_LeafNodeImageUrl"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public String LeafNodeImageUrl
		{
			get
			{
				return rp.LeafNodeImageUrl;
			}
			set
			{
					rp.LeafNodeImageUrl = value;
			}
		}

		/// <summary>
		/// [Developer Constructor]  Indicates the image you want displayed
		///   by default just prior to a <b>Tree Node</b>'s expand/collapse image.The image can
		///   be a GIF, JPG or PNG.
		/// 
		/// </summary>		
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_ParentNodeImageUrl"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public String ParentNodeImageUrl
		{
			get
			{
				return rp.ParentNodeImageUrl;
			}
			set
			{
					rp.ParentNodeImageUrl = value;
			}
		}

		/// <summary>
		/// [Developer Constructor]  Indicates the image you want displayed
		///   by default just prior to a <b>Tree Node</b>'s expand/collapse image.The image can
		///   be a GIF, JPG or PNG.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_RootNodeImageUrl"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public String RootNodeImageUrl
		{
			get
			{
				return rp.RootNodeImageUrl;
			}
			set
			{
				rp.RootNodeImageUrl = value;
			}
		}

		/// <summary> [Developer Constructor]  The Style that applied when treeNode leaf  under edit mode
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_NodeEditStyle"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), 
		NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))
		]
		public Infragistics.WebUI.Shared.Style NodeEditStyle
		{
			get
			{
				return rp.TreeProps.NodeEditStyle;
			}
		}
		/// <summary>
		/// Private
		/// needed to implement this to fix problem with empty style
		/// (that was made by getting the style in designer code)
		/// being written to the designer code behind a style object with nothing
		/// modified.
		/// This method allows an empty style to be ignored.
		/// </summary>
		/// <returns>returns a bool indicating whether style object 
		/// should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		protected bool ShouldSerializeNodeEditStyle()
		{
			// The style is persisted only when something in it has been set.
			return !(this.NodeEditStyle.IsEmpty());
		}

		/// <summary> [Developer Constructor]  The Style that applied when treeNode is Disabled
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_DisabledStyle"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), 
		NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))
		]
		public Infragistics.WebUI.Shared.Style DisabledStyle
		{
			get
			{
				return rp.TreeProps.DisabledStyle;
			}
		}
        /// <summary> [Developer Constructor]  The Style that applied  to a Node belonging to a separate branch of treeNode, 
        /// </summary>
        [
        LocalizedCategory("LC_Styles"),
        LocalizedDescription("LD_IslandStyle"),
        PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
        TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), 
        NotifyParentProperty(true),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))
        ]
		public Infragistics.WebUI.Shared.Style IslandStyle
		{
			get
			{
				return rp.TreeProps.IslandStyle;
			}
		}

        /// <summary> [Developer Constructor]  The style to be applied to normal nodes in the tree
        /// 
        /// </summary>
        [
        LocalizedCategory("LC_Styles"),
        LocalizedDescription("LD_NodeStyle"),
        PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
        TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), 
        NotifyParentProperty(true),
        Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))
        ]
		public Infragistics.WebUI.Shared.Style NodeStyle
		{
			get
			{
				return rp.TreeProps.NodeStyle;
			}
		}

		/// <summary> [Developer Constructor]  The style to be applied to Root Node
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_RootNodeStyle"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), 
		NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))
		]
		public Infragistics.WebUI.Shared.Style RootNodeStyle
		{
			get
			{
				return rp.TreeProps.RootNodeStyle;
			}
		}

		/// <summary> [Developer Constructor]  The style to be applied to parent nodes
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_ParentNodeStyle"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), 
		NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))
		]
		public Infragistics.WebUI.Shared.Style ParentNodeStyle
		{
			get
			{
				return rp.TreeProps.ParentNodeStyle;
			}
		}

		/// <summary> [Developer Constructor]  The style to be applied to leaf nodes
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_LeafNodeStyle"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), 
		NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))
		]
		public Infragistics.WebUI.Shared.Style LeafNodeStyle
		{
			get
			{
				return rp.TreeProps.LeafNodeStyle;
			}
		}

		/// <summary> [Developer Constructor]  The style to be applied to the node to which the mouse cursor
		/// is over.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_HoverNodeStyle"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), 
		NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))
		]
		public Infragistics.WebUI.Shared.Style HoverNodeStyle
		{
			get
			{
				return rp.TreeProps.HoverNodeStyle;
			}
		}

		/// <summary> [Developer Constructor]  The style to be applied to the currently selected node
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_SelectedNodeStyle"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), 
		NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))
		]
		public Infragistics.WebUI.Shared.Style SelectedNodeStyle
		{
			get
			{
				return rp.TreeProps.SelectedNodeStyle;
			}
		}
		/// <summary>
		/// Private
		/// needed to implement these to fix problem with empty style
		/// (that was made by getting the style in designer code)
		/// being written to the designer code behind a style object with nothing
		/// modified.
		/// These methods allows an empty style to be ignored for appropriate styles.
		/// </summary>
		/// <returns>returns a bool indicating whether style object 
		/// should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		protected bool ShouldSerializeSelectedNodeStyle()
		{
			return !(this.SelectedNodeStyle.IsEmpty());
		}

		/// <summary>
		/// Private
		/// needed to implement these to fix problem with empty style
		/// (that was made by getting the style in designer code)
		/// being written to the designer code behind a style object with nothing
		/// modified.
		/// These methods allows an empty style to be ignored for appropriate styles.
		/// </summary>
		/// <returns>returns a bool indicating whether style object 
		/// should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		protected bool ShouldSerializeHoverNodeStyle()
		{
			return !(this.HoverNodeStyle.IsEmpty());
		}
			
		/// <summary>
		/// Private
		/// needed to implement these to fix problem with empty style
		/// (that was made by getting the style in designer code)
		/// being written to the designer code behind a style object with nothing
		/// modified.
		/// These methods allows an empty style to be ignored for appropriate styles.
		/// </summary>
		/// <returns>returns a bool indicating whether style object 
		/// should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		protected bool ShouldSerializeLeafNodeStyle()
		{
			return !(this.LeafNodeStyle.IsEmpty());
		}
		/// <summary>
		/// Private
		/// needed to implement these to fix problem with empty style
		/// (that was made by getting the style in designer code)
		/// being written to the designer code behind a style object with nothing
		/// modified.
		/// These methods allows an empty style to be ignored for appropriate styles.
		/// </summary>
		/// <returns>returns a bool indicating whether style object 
		/// should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		protected bool ShouldSerializeParentNodeStyle()
		{
			return !(this.ParentNodeStyle.IsEmpty());
		}
		/// <summary>
		/// Private
		/// needed to implement these to fix problem with empty style
		/// (that was made by getting the style in designer code)
		/// being written to the designer code behind a style object with nothing
		/// modified.
		/// These methods allows an empty style to be ignored for appropriate styles.
		/// </summary>
		/// <returns>returns a bool indicating whether style object 
		/// should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		protected bool ShouldSerializeRootNodeStyle()
		{
			return !(this.RootNodeStyle.IsEmpty());
		}
		/// <summary>
		/// Private
		/// needed to implement these to fix problem with empty style
		/// (that was made by getting the style in designer code)
		/// being written to the designer code behind a style object with nothing
		/// modified.
		/// These methods allows an empty style to be ignored for appropriate styles.
		/// </summary>
		/// <returns>returns a bool indicating whether style object 
		/// should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		protected bool ShouldSerializeIslandStyleStyle()
		{
			return !(this.IslandStyle.IsEmpty());
		}
		/// <summary>
		/// Private
		/// needed to implement these to fix problem with empty style
		/// (that was made by getting the style in designer code)
		/// being written to the designer code behind a style object with nothing
		/// modified.
		/// These methods allows an empty style to be ignored for appropriate styles.
		/// </summary>
		/// <returns>returns a bool indicating whether style object 
		/// should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		protected bool ShouldSerializeNodeStyle()
		{
			return !(this.NodeStyle.IsEmpty());
		}
		/// <summary>
		/// Private
		/// needed to implement these to fix problem with empty style
		/// (that was made by getting the style in designer code)
		/// being written to the designer code behind a style object with nothing
		/// modified.
		/// These methods allows an empty style to be ignored for appropriate styles.
		/// </summary>
		/// <returns>returns a bool indicating whether style object 
		/// should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		protected bool ShouldSerializeDisabledStyle()
		{
			return !(this.DisabledStyle.IsEmpty());
		}
		/// <summary>
		/// Private
		/// needed to implement these to fix problem with empty style
		/// (that was made by getting the style in designer code)
		/// being written to the designer code behind a style object with nothing
		/// modified. Collections where this can occur are nodes and levels.
		/// These methods allows an empty collection to be ignored.
		/// </summary>
		/// <returns>returns a bool indicating whether collection
		/// should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		protected bool ShouldSerializeNodes()
		{
			// An empty node collection is not persisted by the designer.
			return (this.Nodes.Count > 0);
		}
		/// <summary>
		/// Private
		/// needed to implement these to fix problem with empty style
		/// (that was made by getting the style in designer code)
		/// being written to the designer code behind a style object with nothing
		/// modified. Collections where this can occur are nodes and levels.
		/// These methods allows an empty collection to be ignored.
		/// </summary>
		/// <returns>returns a bool indicating whether collection
		/// should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		protected bool ShouldSerializeLevels()
		{
			// An empty level collection is not persisted by the designer.
			return (this.Levels.Count > 0);
		}

        #region Client Side Event Support

        string
            Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideControlName()
        {
            return this.ID;
        }

        object
            Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideEvents()
        {
            return ClientSideEvents;
        }

        #endregion Client Side Event Support

		#region LoadOnDemand

        /// <summary> [Developer Constructor] Indicates the prompt text for load on demand nodes.
        /// </summary>
        [
        LocalizedCategory("LC_Behavior"),
        LocalizedDescription("LD_LoadOnDemandPrompt"),
        DefaultValue("<b>Loading...</b>")
        ]
        public string LoadOnDemandPrompt
        {
            set
            {
                rp.LoadOnDemandPrompt = value;
            }
            get
            {
                return rp.LoadOnDemandPrompt;
            }
        }

		/// <summary>
		/// [Developer Constructor]  Indicates if the tree loads its child nodes on demand.
		/// 
		/// </summary>
        [
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_LoadOnDemand"),
		DefaultValue(LoadOnDemand.NotSet)
		]
		public LoadOnDemand LoadOnDemand
		{
			get
			{
				return rp.LoadOnDemand;
			}
			set
			{
				rp.LoadOnDemand = value;
			}
		}

		#endregion LoadOnDemand

		/// <summary>
		/// [WebTree Constructor]  Determines whether you should have all the properties
		///  and color settings squished up together as per the current rendering. If the
		///  property is false, then the node properties and colors will be spread out and
		///  not as optimized.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_CompactRendering"),
		DefaultValue(true)
		]
		public bool CompactRendering
		{
			get
			{
				return rp.CompactRendering;
			}
			set
			{
				rp.CompactRendering = value;
			}
		}

		/// <summary>
		/// [WebTree Constructor]  Determines whether only one branch of the tree
		///  can be expanded at a time.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_SingleBranchExpand"),
		DefaultValue(false)
		]
		public bool SingleBranchExpand
		{
			get
			{
				return rp.SingleBranchExpand;
			}
			set
			{
				rp.SingleBranchExpand = value;
			}
		}

		/// <summary>
		/// [Developer COnstructor]  Determines whether there will be check boxes
		/// for the tree nodes.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_CheckBoxes"),
		DefaultValue(false)
		]
		public bool CheckBoxes
		{
			get
			{
				return rp.CheckBoxes;
			}
			set
			{
				rp.CheckBoxes = value;
			}
		}


		#region cssclass

		/// <summary> 
		/// [Developer Constructor]  The style class to be applied to a disabled tree node.
		/// [Experimental]
		/// </summary>
		[
		LocalizedCategory("LC_CSS Classes"),
		LocalizedDescription("LD_UltraWebTree_P_DisabledClass"),
		Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public string DisabledClass
		{
			get
			{
				return rp.DisabledClass;
			}
			set
			{
				rp.DisabledClass = value;
			}
		}

		#endregion cssclass

		/// <summary>
		/// [Navigator Constructor]  Holds the client-side event handler
		/// JavaScript function names for various events</summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_ClientSideEvents"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))
		]
		public TreeClientSideEvents ClientSideEvents 
		{
			get 
			{
				return rp.TreeClientSideEvents;
			}
			set 
			{
				rp.TreeClientSideEvents = value;
			}
		}

		/// <summary>
		/// [TreeId Constructor]  Indicates what type of W3C compliant browser you
		///   want to target your tree rendering for.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_WebTreeTarget"),
		DefaultValue(WebTreeTarget.HierarchicalTree)
		]
		public WebTreeTarget WebTreeTarget
		{
			get
			{
				return rp.WebTreeTarget;
			}
			set
			{
				rp.WebTreeTarget = value;
			}
		}

		/// <summary>
		/// [Developer Constructor]  Helps emulate the collection of UltraTreeNodes added to 
		///   the UltraWebTree control.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebTree_P_Nodes"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		Browsable(false)
		]
		public Nodes Nodes
		{
			get
			{
				return rp.Nodes;
			}
		}

		/// <summary>
		/// [Developer Constructor]  Contains the collection of all the styles available
		///   to the tree.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Styles"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)
		]
		public Styles Styles
		{
			get
			{
				return rp.styles;
			}
		}

		/// <summary> [Developer Constructor]  Helps emulate the collection of UltraTreeNodeLevels added to 
		///   the UltraWebTree control.
		/// 
		/// </summary>
		[
		Browsable(false),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		LocalizedDescription("LD_UltraWebTree_P_Levels")
		]
		public Levels Levels
		{
			get
			{
				return rp.Levels;
			}
		}

		// Class Property: Cursor
		/// <summary>
		/// [Cursor Constructor]  Indicates the mouse rendering symbol over the
		///  TreeNodeClient control at design time.  Specifify None indicates that
		///  no cursor is display.  Specifying Default indicates that the standard
		///  cursor is displayed.  Specifying Wait shows the hourglass.  Specifying
		///  Help shows the pointer icon with Help.  Specifying Text shows the I-Beam
		///  icon.  Specifying Crosshair shows the rendering of a crosshair.  Specifying
		///  Openhand shows the OpenHand cursor.  Specifying Closedhand shows the
		///  ClosedHand cursor.  Specifying zoom displays the rendering of a Zoomming
		///  icon.  Specifying Default from the Mix category indicates to display
		///  the Cascading Style Sheet Default cursor.  Specifying AutoCategories indicates
		///  to display the Cascading Style Sheet Auto cursor.  
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Cursor"),
		DefaultValue(Cursors.Auto)
		]
		public Cursors Cursor 
		{

			get
			{
				return cursor;
			}

			set         
			{
				cursor = value;
			}
		
		}

		/// <summary>
		/// [Developer Constructor] Indicates the margin for each node and text inside the node.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_NodeMargins"),
		DefaultValue(null)
		]
		public Infragistics.WebUI.Shared.Margin NodeMargins
		{
			get
			{
				return rp.NodeMargins;
			}
			set
			{
				// A null assignment is ignored and the current margins are kept.
				if(value != null)
				    rp.NodeMargins = value;
			}
		}

		/// <summary>
		/// [Developer Constructor] Indicates the padding for each node and text inside the node.
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_NodePaddings"),
		DefaultValue("null")]
		public Infragistics.WebUI.Shared.Padding NodePaddings
		{
			get
			{
				return rp.NodePaddings;
			}
			set
			{
				rp.NodePaddings = value;
			}
		}

		/// <summary> 
		/// [Developer Constructor]  Indicates the indentation of each child node from its
		///   parent node.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Margin"),
		DefaultValue(null)
		]
		public Infragistics.WebUI.Shared.Margin Margin
		{
			get
			{
				return this.rp.Style.Margin;
			}
		}

		/// <summary> [Developer Constructor]  Indicates the padding around each node.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Padding"),
		DefaultValue(null)
		]
		public Infragistics.WebUI.Shared.Padding Padding
		{
			get
			{
				return this.rp.Style.Padding;
			}
		}

		/// <summary>
		/// [TreeId Constructor]  Indicates whether nodes can be expanded or collapsed.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_Expandable"),
		DefaultValue(true)
		]
		public bool Expandable
		{
			get
			{
				return rp.Expandable;
			}
			set
			{
				rp.Expandable = value;
			}
		}

		/// <summary>
		/// [TreeId Constructor]  Determines how nodes should animate as they are expanded.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_ExpandAnimation"),
		DefaultValue(ExpandAnimation.Decelerate)
		]
		public ExpandAnimation ExpandAnimation
		{
			get
			{
				return rp.ExpandAnimation;
			}
			set
			{
				rp.ExpandAnimation = value;
			}
		}

		/// <summary>
		/// Holds whether each node can be expanded by clicking on it (TreeId Constructor).
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_ExpandOnClick"),
		DefaultValue(false)
		]
		public bool ExpandOnClick
		{
			get
			{
				return rp.ExpandOnClick;
			}
			set
			{
				rp.ExpandOnClick = value;
			}
		}

		/// <summary>
		/// Determines whether a node can display the expansion buttons or not. Setting this
		/// to false will make all the buttons disappear (TreeId Constructor)
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_ExpandImagesVisible"),
		DefaultValue(true)
		]
		public bool ExpandImagesVisible
		{
			get
			{
				return rp.ExpandImagesVisible;
			}
			set
			{
				rp.ExpandImagesVisible = value;
			}
		}

		/// <summary>
		/// Editable indicates is the nodes in the tree can be edited by server or client.
		/// Note that this property is a convenient property that sets the no-practical-use 
		/// property Selectable to be enabled. (TreeId Constructor)
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_M_Editable"),
		DefaultValue(false)
		]
		public bool Editable
		{
			get
			{
				return rp.Editable;
			}
			set
			{
				rp.Editable = value;

				// Turning editing on also turns Selectable on. Turning it off leaves Selectable as
				// it was.
				if(value == true)
					rp.Selectable = true;
			}
		}

		/// <summary>
		/// Indicates whether a node of the control is selectable or not. (TreeId Constructor)
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_Selectable"),
		DefaultValue(true)
		]
		public bool Selectable
		{
			get
			{
				return rp.Selectable;
			}
			set
			{
				rp.Selectable = value;
			}
		}

		/// <summary>
		/// [Developer Constructor]  Indicate which postbacks are to be emitted to the server
		///   per postback when these events occur.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_AutoPostBackFlags"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))
		] 
		public WebTreeAutoPostback AutoPostBackFlags 
		{
			get 
			{
				if (autoPostBackFlags == null)
				{
					autoPostBackFlags = new WebTreeAutoPostback();
					// An object created after tracking has started begins tracking at once, so
					// later changes to it are saved in view state.
					if (IsTrackingViewState)
					{
						((IStateManager)autoPostBackFlags).TrackViewState();
					}
				}

				return autoPostBackFlags;
			}

			set
			{
				autoPostBackFlags = value;
			}

		}

		/// <summary>
		/// [Developer Constructor] Indicates whether postbacks occur if events
		/// are fired no matter whether the provided flags are set
		/// to true or false. If this is true, the flags are ignored.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_AutoPostBack"),
		DefaultValue(false)
		]
		public bool AutoPostBack
		{
			get
			{
				return rp.AutoPostBack;
			}
			set
			{
				rp.AutoPostBack = value;
			}
		}

		/// <summary>
		/// [Developer Constructor] Indicates if the tree should render itself with anchor
		/// tags for enhanced search engine efficiency and downlevel browser support.
		/// <B>NOTE:</B> There are no client-side features when rendering anchors.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_RenderAnchors"),
		DefaultValue(false)
		]
		public bool RenderAnchors
		{
			get
			{
				return rp.RenderAnchors;
			}
			set
			{
				rp.RenderAnchors = value;
			}
		}

		/// <summary> 
		/// [Developer Constructor]  Identifies the currently selected node. This is useful
		/// for programmatically setting the som nde as selected.
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_P_SelectedNode"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public Node SelectedNode
		{
			get
			{
				return rp.SelectedNode;
			}
			set
			{
				rp.SelectedNode = value;
			}
		}
		
		/// <summary>
		/// [Developer Constructor]  Indicates the image you want dipslayed to indicate that a
		///  you can collapse a child node, when the TreeNodeClient if expanded.  The image
		///  can be a GIF, JPG or PNG.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_UltraWebTree_P_ExpandImage"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public String ExpandImage
		{
			get
			{
				return rp.ExpandImage;
			}
			set
			{
				rp.ExpandImage = value;
			}
		}

		/// <summary> [Developer Constructor]  Indicates the image you want dipslayed to indicate that a
		///  you can collapse a child node, when the child node if expanded.  The image
		///  can be a GIF or JPG.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_UltraWebTree_P_CollapseImage"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public String CollapseImage
		{
			get
			{
				return rp.CollapseImage;
			}
			set
			{
				rp.CollapseImage = value;
			}
		}

		/// <summary>
		/// [Navigator Constructor]  Determines the image directory to contain the image
		///   with the prefix attached (as per CssClass).
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_UltraWebTree_P_ImageDirectory"),
		DefaultValue(ImageDirectoryDefault)
		]
		public String ImageDirectory
		{
			get
			{
				return rp.ImageDirectory;
			}
			set
			{
				rp.ImageDirectory = value;
			}
		}

		/// <summary>
		/// [Navigator Constructor]  Indicates the URL to an image to be displayed behind the
		///   navigator.  The URL supplied can be relative or absolute.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_BackImageUrl"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public String BackImageUrl
		{
			get
			{
				return rp.Style.BackgroundImage;
			}
			set
			{
				rp.Style.BackgroundImage = value;
			}
		}

        /// <summary>
        /// [TreeId Constructor] The default style class to be applied to a tree node. When this property is not 
        /// set, the tree control renders a default border around nodes.
        /// </summary>
		[
		LocalizedCategory("LC_CSS Classes"),
		LocalizedDescription("LD_UltraWebTree_P_DefaultItemClass"),
		Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DefaultValue("")
		]
		public string DefaultItemClass
		{
			get
			{
				return rp.DefaultItemClass;
			}
			set
			{
				rp.DefaultItemClass = value;
			}
		}

		/// <summary> 
		/// [Developer Constructor]  The style class to be applied to a tree node in edit mode.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_CSS Classes"),
		LocalizedDescription("LD_UltraWebTree_P_NodeEditClass"),
		Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public string NodeEditClass
		{
			get
			{
				return rp.NodeEditClass;
			}
			set
			{
				rp.NodeEditClass = value;
			}
		}

		/// <summary>
		/// [TreeId Constructor]  Indicates the default image for all nodes if the nodes do not
		///   already have an image defined.  The image can be a GIF, JPG.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_UltraWebTree_P_DefaultImage"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public String DefaultImage
		{
			get
			{
				return rp.DefaultImage;
			}
			set
			{
				rp.DefaultImage = value;
			}
		}

		/// <summary>
		/// [Developer Constructor]  Indicates the default image for all nodes when they are selected
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_UltraWebTree_P_DefaultSelectedImage"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public String DefaultSelectedImage
		{
			get
			{
				return rp.TreeProps.DefaultSelectedImage;
			}
			set
			{
				rp.TreeProps.DefaultSelectedImage = value;
			}
		}

		/// <summary>
        /// [TreeId Constructor] The default style class to be applied to the tree control.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_CSSClass"),
		Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public String CssClass 
		{
			get 
			{
				return rp.CssClass;
			}

			set 
			{
				rp.CssClass = value;
			}
		}

		/// <summary> 
		/// [Developer Constructor]  The style class to be applied to a tree node when the mouse
		/// rolls over the node.
		/// </summary>
		[
		LocalizedCategory("LC_CSS Classes"),
		LocalizedDescription("LD_UltraWebTree_P_HiliteClass"),
		Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DefaultValue("")
		]
		public string HiliteClass
		{
			get
			{
				return rp.HiliteClass;
			}
			set
			{
				rp.HiliteClass = value;
			}
		}

		/// <summary>
        /// [TreeId Constructor] The default style class to be applied to a tree node when selected and the DHTML scheme is used.
		/// </summary>
		[
		LocalizedCategory("LC_CSS Classes"),
		LocalizedDescription("LD_UltraWebTree_P_HoverClass"),
		Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public String HoverClass 
		{
			get 
			{
				return rp.HoverClass;
			}

			set 
			{
				rp.HoverClass = value;
			}
		}

        /// <summary>
        /// [TreeId Constructor] The default style class to be applied to a node that belong to a separate branch of the tree.[Experimental]
        /// </summary>
        [
        LocalizedCategory("LC_CSS Classes"),
        LocalizedDescription("LD_UltraWebTree_P_DefaultIslandClass"),
        Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DefaultValue("")
        ]
		public string DefaultIslandClass
		{
			get
			{
				return rp.DefaultIslandClass;
			}
			set
			{
				rp.DefaultIslandClass = value;
			}
		}

		/// <summary>
		/// [Navigator Constructor]  Indicates the filename (including relative or absolute path)
		///   of a data file you want the navigator to load its data from (from an XML file).
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebTree_P_FileUrl"),
		Browsable(true),
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string FileUrl
		{
			get
			{
				return fileUrl;
			}
			set
			{
				fileUrl = value;
			}
		}

		/// <summary> [Developer Constructor] Determines whether or not to render a lookup table to be 
		/// sent in the data island to provide quick access to nodes for operations like drag and drop.
		/// Otherwise, you may have to deserialize client-side to find details about a specific node.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_DataKeyOnClient"),
		DefaultValue(false)
		]
		public bool DataKeyOnClient
		{
			get
			{
				return rp.DataKeyOnClient;
			}
			set
			{
				rp.DataKeyOnClient = value;
			}
		}

		/// <summary>
		/// [Navigator Constructor]  Indicates which data is loaded from the XML file given by Filename.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebTree_P_FileFlags"),
		DefaultValue(FileFlags.StylesAndItems)
		]
		public FileFlags FileFlags
		{
			get
			{
				return fileFlags;
			}
			set
			{
				fileFlags = value;
			}
		}

		/// <summary>
		/// [Navigator Constructor]  Indicates the filename (including relative or absolute path)
		///   of an XSL file the navigator should apply to The File indicated by FileUrl.  The navigator
		///   will then load its data from the transformed file.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebTree_P_XslFile"),
		DefaultValue(""),
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string XslFile
		{
			get
			{
				return xslFile;
			}
			set
			{
				xslFile = value;
			}
		}

		#region js files

		/// <summary>
		/// [Constructor] Indicates the file name of the java script file storing all the
		///  indispensible java script code for <b>WebNavigator</b> control to run properly
		///  on client-side.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_JavaScript_Files"),
		LocalizedDescription("LD_UltraWebTree_P_JavaScriptFilename"),
		DefaultValue("/ig_common/20061/scripts/ig_webtree.js")
		]
		public String JavaScriptFilename
		{
			get
			{
				return rp.TreeProps.JavaScriptFileName;
			}
			set
			{
				// These two script paths are replaced by the default path; any other value is
				// stored as given.
				if (value == "/ig_scripts2/ig_webtree2.js" || value == "/ig_common/WebNavigator3/ig_webtree.js")
				{
					rp.TreeProps.JavaScriptFileName = JavaScriptFileNameDefault;
				}
				else
				{
					rp.TreeProps.JavaScriptFileName = value;
				}

			}
		}

		/// <summary>
		/// [Developer Constructor] Indicates the file name of the shared (general) Java Script file.
		/// </summary>
		[LocalizedCategory("LC_JavaScript_Files"),
        LocalizedDescription("LD_UltraWebTree_P_JavaScriptFileNameCommon2"),
		DefaultValue("/ig_common/20061/scripts/ig_shared.js"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public String JavaScriptFileNameCommon
		{
			get
			{
				return rp.JavaScriptFileNameCommon;
			}
			set
			{
				rp.JavaScriptFileNameCommon = value;
			}
		}

		#endregion js files

		/// <summary>
		/// [Developer Constructor]  Indicates what type of browser the grid is rendering to
		///   for use in down-level browsers.
		/// 
		/// </summary>
		[
		Browsable(false),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_BrowserTarget"),
		DefaultValue(BrowserTarget.Auto)
		]
		public BrowserTarget BrowserTarget
		{
			get
			{
				return this.rp.ProjectProps.BrowserTarget;
			}
			set
			{
				this.rp.ProjectProps.BrowserTarget = value;
			}
		}

		/// <summary>
		/// [Developer Constructor]  Indicates the indentation of each child node from its
		///   parent node.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Indentation")
		]
		public int Indentation
		{
			get
			{
				return rp.Indentation;
			}
			set
			{
				rp.Indentation = value;
			}
		}

		#region Methods

        #region SetStylePresets

        /// <summary>
        /// [Developer Constructor] Allows you to specify different style property
		/// repositories for different out-of-the-box appearance schemes. Use the resetStyles
		/// bool to reset any custom style settings you may have made. (TreeId Constructor)
        /// </summary>
        [Obsolete("Deprecated in NetAdvantage 2004 Volume 3: Use the LoadPreset method instead to access the XML preset.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void SetStylePresets(WebTreeStylePresets preset, bool resetStyles)
		{
			// Resetting first makes the preset start from default styles. A preset value matching
			// none of the three cases applies nothing.
			if (resetStyles)
				Infragistics.WebUI.UltraWebNavigator.Design.PresetMethods.ResetTreeStyles(rp);
			rp.webTree = this;			
			if (preset == WebTreeStylePresets.StandardTree)
				Infragistics.WebUI.UltraWebNavigator.Design.PresetMethods.DoStandardTree(rp);
			if (preset == WebTreeStylePresets.ClassicTree)
				Infragistics.WebUI.UltraWebNavigator.Design.PresetMethods.DoClassicTree(rp);
			if (preset == WebTreeStylePresets.MSDNTree)
				Infragistics.WebUI.UltraWebNavigator.Design.PresetMethods.DoMSDNTree(rp);
		}

        #endregion SetStylePresets

		/// <summary>
		/// [Developer Constructor] Re-applies/Resets the styles to the default ones.
		/// </summary>
		public void InitializeDefaultStyles()
		{
			rp.InitializeDefaultTreeStyles();
		}

        #region ClearAll

        /// <summary>
		/// [Developer Constructor] This method clears all of the nodes in the TreeNodeClient tree, starting
        /// from the root node.
        /// </summary>
		public void ClearAll()
		{
			rp.Nodes.Clear();
		}

        #endregion ClearAll

        #region Reset

        /// <summary>
		/// [Developer Constructor] This method clears all of the TreeNodeClient settings to their default 
        /// values.
        /// </summary>
		public void Reset()
		{
		   ((System.Web.UI.WebControls.Style)rp.Style).Reset();
		   // Only the base style and the three collections are cleared; the other settings keep
		   // their values.
		   Nodes.Clear();
		   Styles.Clear();
		   Levels.Clear();
		}

        #endregion Reset

		#region ExpandAll
		/// <summary> Expands all nodes in the tree </summary>
		public void ExpandAll()
		{
			expandChildren(this.Nodes);
		}

		/// <summary> Expands the given nodes and all of their descendants </summary>
		/// <param name="nodes"> Nodes to expand </param>
		private void expandChildren(Nodes nodes)
		{
			// Recursion goes only into nodes that have children, so its depth equals the depth of
			// the tree.
			int count = nodes.Count;
			for (int i = 0; i < count; i++)
			{
				Node node = nodes[i];
				node.Expanded = true;
				if (node.FirstNode != null)
					expandChildren(node.Nodes);
			}
		}

        #endregion ExpandAll

        #region CollapseAll
        
        /// <summary> Collapses all nodes in the tree </summary>
        public void CollapseAll()
		{
			collapseChildren(this.Nodes);
		}

		/// <summary> Collapses the given nodes and all of their descendants </summary>
		/// <param name="nodes"> Nodes to collapse </param>
		private void collapseChildren(Nodes nodes)
		{
			int count = nodes.Count;
			for (int i = 0; i < count; i++)
			{
				Node node = nodes[i];
				node.Expanded = false;
				if (node.FirstNode != null)
					collapseChildren(node.Nodes);
			}
		}

        #endregion CollapseAll

        #region Find
        /// <summary> Finds a node in the tree </summary>
        /// <param name="text"> Search text </param>
        /// <param name="caseSensitive"> Case sensitive search </param>
        /// <returns> Node that matches the search </returns>
        public Node Find(string text, bool caseSensitive)
		{
			return this.Nodes.Search(text, null, null, caseSensitive);
		}

        #endregion Find

        #region FindByDataTag
		/// <summary> Find node by data tag </summary>
		/// <param name="dataTag"> Data tag </param>
		/// <returns> Node that matches the dataTag </returns>
		public Node Find(Object dataTag)
		{
			return this.Nodes.Search(null, dataTag, null, false);
		}
        #endregion FindByDataTag

        #region FindNext

		/// <summary> Find next matching node </summary>
		/// <param name="startAfterNode"> Search after this node </param>
		/// <param name="text"> Search text </param>
		/// <param name="caseSensitive"> Case sensitive search </param>
		/// <returns> Next node that matches the search </returns>
		public Node FindNext(Node startAfterNode, string text, bool caseSensitive)
		{
			return this.Nodes.Search(text, null, startAfterNode, caseSensitive);
		}

        #endregion FindNext

        #region FindNextByDataTag

		/// <summary> Find next matching node based on a DataTag</summary>
		/// <param name="startAfterNode"> Search after this node </param>
		/// <param name="dataTag"> Data tag value </param>
		/// <returns> Next node that matches the dataTag </returns>
		public Node FindNext(Node startAfterNode, Object dataTag)
		{
			return this.Nodes.Search(null, dataTag, startAfterNode, false);
		}
        #endregion FindNextByDataTag

        #region GetEnumerator
        /// <summary> 
        /// [TreeId Constructor] Provides access to a node enumerator for iterating through the nodes
        /// in the tree.
        /// </summary>
        /// <returns> Node enumerator </returns>
        public IEnumerator GetEnumerator()
		{
		    return new NodeEnumerator(this);
		}

        #endregion GetEnumerator

        #region FindByTargetURL

        /// <summary> Find node by target url </summary>
        /// <param name="Url"> Target Url </param>
        /// <param name="CaseSensitive"> Case sensitive search </param>
        /// <returns> Node that matches the target Url </returns>
        public Node FindByTargetURL(string Url, bool CaseSensitive)
		{
			return this.Nodes.SearchByTargetURL(Url, null, CaseSensitive);
		}

        #endregion FindByTargetURL
        #endregion Methods

        #region getRenderer

        /// <summary>
		/// Subclass (getRenderer) ...
		/// </summary>
		/// <returns>The renderer best suited to the requesting browser.</returns>
		private NavRendererBase getRenderer()
		{
			// The designer always gets the DHTML renderer, regardless of browser or BrowserTarget.
			if (rp.DesignMode ||
				(base.Site != null && base.Site.DesignMode))
			{	// always create the DHTML Tree renderer while in the designer
				renderer = new RenderDhtmlTree(rp);
				return renderer;
			}

			String sBrowserType  = this.Page.Request.Browser.Browser;
			String sBrowserVer   = this.Page.Request.Browser.Version;
			String[] verSplit = sBrowserVer.Split((char)'.');
            
            BrowserTarget bt = this.BrowserTarget;

            // Forcing downlevel sets Browser to "Nav4". Any target other than HierarchicalTree
            // gets the classic downlevel renderer.
            if (bt == BrowserTarget.DownLevel)
            {
                // Force downlevel
                rp.Browser = "Nav4";

                if (WebTreeTarget == WebTreeTarget.HierarchicalTree)
                    renderer = new RenderDownLevelTree(rp);
                else
                    renderer = new RenderDownLevelClassicTree(rp);

                return renderer;
            }

            // Forcing uplevel always uses DHTML. Only Netscape is marked "Nav6"; other browsers
            // keep the previous Browser value.
            if (bt == BrowserTarget.UpLevel)
            {
                // Force uplevel
                renderer = new RenderDhtmlTree(rp);
    			if (sBrowserType == "Netscape")
	    		{	// W3C complaint browser - Nutscrape
		    		rp.Browser = "Nav6";
			    }			

                return renderer;
            }

			// A version that does not parse stays 0, which sends IE and Netscape down the
			// downlevel branches.
			int iVer = 0;
			try
			{
				if (verSplit.Length > 0)	// major version
					iVer = System.Convert.ToInt32(verSplit[0]);
			}
			catch (System.InvalidCastException)
			{
			}
			catch (System.FormatException)
			{
			}

			// Choose the best renderer given the browser and version #
			if (sBrowserType == "IE") 
			{	// Internet Explorer -- check version for downlevel rendering
				// Example: version "6.0" gives 6 and the DHTML renderer; "4.01" gives 4 and a
				// downlevel one.
				if (iVer > 4)
				{	// let IE do the default rendering (this covers all downlevel browsers too)
					renderer = new RenderDhtmlTree(rp);
				}
				else
				{	// IE 4.x is downlevel (typically IE rendering for this is better)
					if (WebTreeTarget == WebTreeTarget.HierarchicalTree)
						renderer = new RenderDownLevelTree(rp);
					else if (WebTreeTarget == WebTreeTarget.ClassicTree)
						renderer = new RenderDownLevelClassicTree(rp);

					rp.Browser = "Nav4";		// let OUR code serve as downlevel browser handling
						// in case this is for a down level browser (important!)
				}
			} 
			else if (sBrowserType == "Netscape") 
			{	// Netscape
				if (iVer > 4)
				{	// W3C complaint browser - Netscape 6+
					rp.Browser = "Nav6";
					renderer = new RenderDhtmlTree(rp);
				}
				else
				{	// Netscape Navigator 4.x (downlevel)
					rp.Browser = "Nav4";
					if (WebTreeTarget == WebTreeTarget.HierarchicalTree)
						renderer = new RenderDownLevelTree(rp);
					else if (WebTreeTarget == WebTreeTarget.ClassicTree)
						renderer = new RenderDownLevelClassicTree(rp);

					rp.Browser = "Nav4";		// let OUR code serve as downlevel browser handling
						// in case this is for a down level browser (important!)
				}
			} 
			else 
			{	// Default for unknown browser (or non-http use) - comply with web standards
				// Browsers other than IE and Netscape get a downlevel renderer, and rp.Browser is
				// left unchanged.
				if (WebTreeTarget == WebTreeTarget.HierarchicalTree)
					renderer = new RenderDownLevelTree(rp);
				else if (WebTreeTarget == WebTreeTarget.ClassicTree)
					renderer = new RenderDownLevelClassicTree(rp);
			}

			return renderer;
		}
        #endregion getRenderer
		#region PreRenderTree

        /// <summary>
		/// Deprecated.  Should not be used.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">The event arguments.</param>
		[Obsolete("Deprecated. Should not be used.")]
		public void PreRenderTree(Object sender, EventArgs e)
		{
			// Calling this on top of the normal page cycle runs the whole pre-render work,
			// including script registration, a second time.
			OnPreRender(e);
		}
        #endregion PreRenderTree
        #region OnPreRender

        /// <summary>
		/// Subclass (OnPreRender)... Handles callbacks (if any) and sets up rendering.
        /// </summary>
        /// <param name="e">The event arguments.</param>
		protected override void 
            OnPreRender(System.EventArgs e)
		{
			base.OnPreRender (e);

			rp.UniqueID = this.UniqueID;
			rp.CleanName();		// removes odd characters from names
			rp.webTree = this;
			
			// handle smart callbacks if applicable
			rp.owner = this;
			// The callback object exists only if LoadPostData saw a __CALLBACKPARAM value. Only
			// the two smart-callback modes answer it here.
			if (this.smartCallback != null && _callbackParam.Length > 0)
			{
				if (this.LoadOnDemand == LoadOnDemand.ManualSmartCallbacks ||
					this.LoadOnDemand == LoadOnDemand.AutomaticSmartCallbacks)
				{
					// render all registered sub-controls, w/ rendered content
					foreach (Triplet t in this.smartCallback.RegisteredControls)
					{
						WebControl c = (WebControl)t.First;
						Hashtable ht = (Hashtable)t.Second;
						// call render, putting return into third element in triplet
						if (c is ISmartCallbackRender)
						{
							// Each registered control's rendered output goes into Third, where
							// EmitResponse picks it up.
							t.Third = ((ISmartCallbackRender)c).Render((Hashtable)t.Second);
						}
					}

					// write out response, clear page, end processing
					this.Page.Response.Clear();
					String s = this.smartCallback.EmitResponse();
					// "\r\n" is removed before bare "\n", so Windows line breaks leave no stray
					// line feed behind.
					s = s.Replace("\r\n", "");
					s = s.Replace("\n", "");
					this.Page.Response.Write(s);
					// Response.End stops page processing, so nothing below runs for a callback
					// request.
					this.Page.Response.End();
				}
			}

			String sBrowserType  = this.Page.Request.Browser.Browser;
			String sBrowserVer	 = this.Page.Request.Browser.Version;
			String[] verSplit = sBrowserVer.Split((char)'.');

			// Any part that fails to parse leaves its version at 0.
			int majorVersion = 0; int minorVersion = 0;
			try
			{
				if (verSplit.Length > 0)	// major version
					majorVersion = System.Convert.ToInt32(verSplit[0]);
				if (verSplit.Length > 1)	// minor version
					minorVersion = System.Convert.ToInt32(verSplit[1]);
			}
			catch (System.InvalidCastException)
			{
			}
			catch (System.FormatException)
			{
			}

			// This runs before the renderer is chosen, so getRenderer already sees the forced
			// target.
			if (sBrowserType == "IE" && majorVersion == 5 && minorVersion == 1) // if Mac, use Hierarchical treeid
				this.WebTreeTarget = WebTreeTarget.HierarchicalTree;

			// Setup render stuff before rendering
			if (renderer == null)
			{
				// The renderer is created once per instance here. Render replaces it only in
				// design mode or when it is still null.
				renderer = getRenderer();
			}

			// Setup class names for selected, hover
			rp.TreeProps.SelectedNodeClass = rp.Name + "Sel";

			// Example: rp.Name "Tree1" with a selected-node CssClass "x" gives the class "Tree1Sel
			// x".
			if (rp.TreeProps.SelectedNodeStyle.CssClass != null && rp.TreeProps.SelectedNodeStyle.CssClass.Length > 0)
				rp.TreeProps.SelectedNodeClass += " " + rp.TreeProps.SelectedNodeStyle.CssClass;

			if (rp.TreeProps.HasHoverNodeStyle && !rp.TreeProps.HoverNodeStyle.IsEmpty())
			{
				// The hover class is assigned only when a non-empty hover style exists. Otherwise
				// HoverNodeClass keeps whatever value it had.
				rp.TreeProps.HoverNodeClass = rp.Name + "Hover";

				if (rp.TreeProps.HoverNodeStyle.CssClass != null && rp.TreeProps.HoverNodeStyle.CssClass.Length > 0)
					rp.TreeProps.HoverNodeClass += " " + rp.TreeProps.HoverNodeStyle.CssClass;
			}

			// Handle AutoPostBack			
			if (this.AutoPostBack == true) 
			{	// post back always if AutoPostBack			
				// AutoPostBack overrides every flag and handler check below.
				rp.FireNodeDroppedEvent = true;
				rp.FireNodeChangedEvent = true;
				rp.FireNodeClickedEvent = true;
				rp.FireNodeExpandedEvent = true;
				rp.FireNodeCollapsedEvent = true;
				rp.FireNodeSelectionChangedEvent = true;
				rp.FireNodeCheckedEvent = true;
				rp.FireDemandLoadEvent = true;
			} 
			else 
			{	// fire win forms events or general event if flag is on
				// Dropped, changed, expanded, collapsed and checked postbacks need both a handler
				// and the matching flag. Clicked, selection-changed and demand-load postbacks need
				// only a handler.
				if (this.NodeDropped != null && AutoPostBackFlags.NodeDropped)
					rp.FireNodeDroppedEvent = true;
				else
					rp.FireNodeDroppedEvent = false;

				if (this.NodeChanged != null && AutoPostBackFlags.NodeChanged)
					rp.FireNodeChangedEvent = true;
				else
					rp.FireNodeChangedEvent = false;

				if (this.NodeClicked != null)
					rp.FireNodeClickedEvent = true;
				else
					rp.FireNodeClickedEvent = false;

				if (this.NodeExpanded != null && AutoPostBackFlags.NodeExpanded)
					rp.FireNodeExpandedEvent = true;
				else
					rp.FireNodeExpandedEvent = false;

				if (this.NodeCollapsed != null && AutoPostBackFlags.NodeCollapsed)
					rp.FireNodeCollapsedEvent = true;
				else
					rp.FireNodeCollapsedEvent = false;

				if (this.NodeSelectionChanged != null)
					rp.FireNodeSelectionChangedEvent = true;
				else
					rp.FireNodeSelectionChangedEvent = false;

				if (this.NodeChecked != null && AutoPostBackFlags.NodeChecked)
					rp.FireNodeCheckedEvent = true;
				else
					rp.FireNodeCheckedEvent = false;

				if (this.DemandLoad != null)
					rp.FireDemandLoadEvent = true;
				else
					rp.FireDemandLoadEvent = false;
			}
            
			// Registered on every request, so RaisePostBackEvent and LoadPostData are called on
			// the next postback even when the form field name does not match this control.
			this.Page.RegisterRequiresRaiseEvent (this);
			this.Page.RegisterRequiresPostBack (this);

			// Write out the main WebTree JavaScript file once only
			Infragistics.WebUI.Shared.Util.ClientScript.RegisterCommonScriptResource(this, this.Page, rp.JavaScriptFileNameCommon);
           
           // Registers the tree script, resolving its path from the default
           // and the one set by the user.
           Infragistics.WebUI.Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude(
                                        JavaScriptFileNameDefault,
                                        JavaScriptFileNameDefault, // default file name
                                        JavaScriptFilename, // the one set by the user
                                        "ig_webtree.js", // default file name in the resource
                                        this,
                                        "IGWebTreeScript",
                                        typeof(UltraWebTree));
			// Added the postback reference. We do it here because we are going to request it
			// in the Renderer's OnInitRender. That is much earlier that the time when 
			// the Render() method is called.
			this.Page.GetPostBackEventReference(this);
             
			// The renderer must already be assigned above, because it produces this script block.
			String str = this.renderer.RenderGeneralJavaScript();
			this.Page.RegisterClientScriptBlock("IGServerTreeJS", str);
			
			// Find all parent nodes of selected nodes and expand them
			// why? because we want them to be rendered
			// before serialization (for viewState)
			// so that we keep accurate information about the
			// expanded state both on the client and on the server
			if (this.Expandable)
			{
				// The walk starts at the parent of the selected node. The selected node's own
				// expansion is left as it is.
				Node n = this.SelectedNode;
				if (n != null)
				{
					n = (Node)n.Owner;
					for(;n!=null; n = (Node)n.Owner)
						n.Expanded = true;
				}
			}
		}

        #endregion OnPreRender
        #region Render

        /// <summary>
		/// Subclass (Render)...
        /// </summary>
        /// <param name="output">The writer that receives the rendered tree.</param>
		protected override void 
            Render(HtmlTextWriter output)
		{
			rp.Client = new Infragistics.Shared.ClientMachine(this);			
			if (base.Site != null && base.Site.DesignMode)
			{	// Design Mode
				rp.DesignMode = true;
			}

			rp.owner = this;
			
			// Filled here only when OnPreRender did not run first, as in the designer.
			if (rp.UniqueID == null || rp.UniqueID.Length == 0)
			{
				rp.UniqueID = this.UniqueID;
				rp.CleanName();		// removes odd characters from names
			}

			// In design mode the renderer is chosen again on every render.
			if (renderer == null || rp.DesignMode)
			{
				renderer = getRenderer();
			}

			rp.Style.Cursor = this.Cursor;
			
			rp.Enabled = this.Enabled;
			rp.Visible = this.Visible;

			rp.enableViewState = this.EnableViewState;

			// If positioned via design time, the width and height should be part of the
			// CSS of the attributes collection..
			rp.Left		= this.Attributes.CssStyle["LEFT"];
			rp.Top		= this.Attributes.CssStyle["TOP"];
			rp.Position = this.Attributes.CssStyle["POSITION"];

			renderer.Render(output);
		}

        #endregion Render
        #region TrackViewState

        /// <summary>
		/// Subclass (TrackViewState)...
        /// </summary>
		protected override void 
            TrackViewState()
		{
			base.TrackViewState();
			((IStateManager)rp).TrackViewState();
		}
        #endregion TrackViewState
        #region SaveViewState

        /// <summary>
		/// Subclass (SaveViewState) ...
        /// </summary>
        /// <returns>The saved state, or null if there is nothing to save.</returns>
		protected override object 
            SaveViewState()
		{			
			// if we have initial expand settings, adjust state accordingly
			if (InitialExpandDepth >= 1 && !this.Page.IsPostBack)
			{
                // Example: InitialExpandDepth 2 gives maxLevel 1, so nodes whose Level is 0 or 1
                // are expanded. This runs only on the first request, so later postbacks keep the
                // user's expansion.
                int maxLevel = (InitialExpandDepth - 1);
				foreach (Node node in this)
				{
					if (node.Level <= maxLevel)
						node.Expand(false);
				}

			}

			if (SelectedNode != null)
			{	// Store the "id" of the node which is important to keep track of web tree  state
				// The selection is kept as an address string rather than a node object.
				// LoadViewState turns it back into a node with GetNodeFromId.
				string nodeId = SelectedNode.GetIdString();
				this.ViewState["SelectedNode"] = nodeId;			
			}
			else 
			{
				// Null is written explicitly, so a selection saved on an earlier request is not
				// restored.
				this.ViewState["SelectedNode"] = null;
			}			
			
			// The base state is taken after the selection entry is written to ViewState, so that
			// entry is included.
			object baseState = base.SaveViewState();				
			object rpState 	 = ((IStateManager)rp).SaveViewState();	
			
			if (baseState != null || rpState != null)
			{	// we've got a state worth saving
				// The layout is [base state, rp state]; LoadViewState rejects any other length.
				object[] state = new object[2];
				state[0]	= baseState;
				state[1]	= rpState;
				return state;
			}
			
			return null;
		}
        #endregion SaveViewState
        #region LoadViewState

        /// <summary>
		/// Subclass (LoadViewState) ...
        /// </summary>
		/// <param name="savedState">The previously saved state.</param>
        protected override void 
            LoadViewState(
            object savedState)
		{
			object baseState = null;
			object[] state	 = null;
			if (savedState != null)
			{	// we've got a prior state to restore
				state = (object[]) savedState;
				// Anything other than the two-element array written by SaveViewState is rejected.
				if (state.Length != 2)
				{
                    throw new ArgumentException(SR.GetString("InvalidViewState"));
				}
				baseState = state[0];
			}
			
			base.LoadViewState(baseState);
			// The rp state is restored before the nodes are re-owned and the selection is
			// resolved, since both need the restored node collection.
			if (state != null && state[1] != null)
				((IStateManager)rp).LoadViewState(state[1]);

			// When origination, a node might initially have the current
			// web tree control set as its owner since all nodes are tied
			// to the web tree.
			// If the view is stale, we need to reset the nodes correctly
			// since the actual node structure is set in post back data.
			rp.Nodes.setControl	(this);

            // The binding helper is pointed at the current render properties after view state has
            // been loaded.
            dataBinding.rp = this.rp;
            
			// Get the node of selected element
			object nodeIdObj = this.ViewState["SelectedNode"];
			if (nodeIdObj != null)
			{

				string nodeIdStr = (string) nodeIdObj;

				if (nodeIdStr != null && nodeIdStr.Length > 0)
				{
					// An address that no longer resolves leaves SelectedNode null.
					Node selNode = GetNodeFromId(nodeIdStr);
					this.SelectedNode = selNode;
				}
			}
		}

        #endregion LoadViewState
        #region DataBind

        /// <summary>
		/// Subclass (DataBind) ...
        /// </summary>
		public override void DataBind()
		{
			base.DataBind ();

			// File based database support
			if (fileUrl != null && fileUrl.Length > 0)
			{				
				if (this.Page.Site != null && this.Page.Site.DesignMode)
				{	// DON'T LOAD FILE IN DESIGNER
					// This return also skips the data-source binding below, so nothing is bound in
					// the designer.
					return;
				}
				else
				{	// MACRO & XSLT HANDLING GO HERE
					// When an XSL file is set it takes precedence, and FileFlags is not consulted.
					if (xslFile != null && xslFile.Length > 0)
					{	// Transform the XML file using an XSLT style sheet
						this.TransformXmlFileIn(fileUrl, xslFile);
					}
					else
					{	// Load the file's contents normally
						// At most one read runs per FileFlags value. Any other value reads nothing
						// from the file.
						if (fileFlags == FileFlags.ItemsOnly)
							this.ReadXmlFile(fileUrl, true, false);

						if (fileFlags == FileFlags.StylesOnly)
							this.ReadXmlFile(fileUrl, false, true);

						if (fileFlags == FileFlags.StylesAndItems)
							this.ReadXmlFile(fileUrl, true, true);

						// If Page was null (when Props set 
						// in code, not designer
						this.Nodes.setControl(this);
				}
				}
			}

			// Database support
			if (dataSource != null)
			{
				if (dataSource is DataSet)
				{	// DataSet is a complex data source 
					// need DataMember to be set 
					if (dataMember == null || dataMember.Length == 0)
					{
						// A DataSet needs DataMember to name the table to bind. Null and empty are
						// both rejected.
						throw new DataException(Infragistics.WebUI.UltraWebNavigator.SR.GetString("LE_V2_Exception_3"));
					}

					DataSet ds = (DataSet) dataSource;
					DataView dv = ds.Tables[dataMember].DefaultView;
					// DataSet binding replaces the existing nodes. The DataTable and IEnumerable
					// branches add to whatever nodes are already there.
					rp.Nodes.Clear();
					// expandList comes from automatic load-on-demand post data and is null if none
					// was processed on this instance.
					this.dataBinding.DataBind(dv, dataMember, rp.Nodes, this.expandList);
				}
				else if (dataSource is DataTable ) 
				{	// Simple data source -- just add
					IEnumerable list = (IEnumerable) ((DataTable)dataSource).DefaultView;
					this.dataBinding.DataBind(list, dataMember, rp.Nodes);
				}
				else if (dataSource is IEnumerable)
				{
					IEnumerable collection = (IEnumerable) dataSource;
					this.dataBinding.DataBind(collection, dataMember, rp.Nodes);
				}

				// Deferred post data is applied after binding, so posted addresses resolve against
				// the freshly bound nodes. It only runs when a data source is set.
				if (this.bDeferPostDataProcessing == true)
				{
					this.ProcessPostData(this.xmlPostDataNode);
				}
				this.bDeferPostDataProcessing = false;
			}
		}

        #endregion DataBind

		#region DataMember

		/// <summary>
		/// [Navigator Constructor]  Indicates the data you want to bind to the navigator
		///  from the <b>DataGrid</b> control's data source.  You can use this property to
		///  filter the data.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebTree_P_DataMember"),
		DefaultValue(null),
		Browsable(false),
		Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Windows.Forms.Design.DLL", typeof(System.Drawing.Design.UITypeEditor))
		]
		public string DataMember
		{
			get
			{
				return dataMember;
			}
			set
			{
				// Null is stored as an empty string. The field still starts out null until this
				// setter is used.
				dataMember = value == null ? "" : value;
			}
		}

		#endregion DataMember

		#region DataSource

		/// <summary> [Navigator Constructor]  Indicates the <b>DataSource/DataSet</b> object or
		///   Data providing control is bound to the <b>DataGrid</b> control.  The <b>DataSource/Dataset</b>
		///   can be any object enumerator derived from the <b>ICollection</b> interface,
		///   such as an array, collection, or hashtable.
		/// 
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebTree_P_DataSource"),
		DefaultValue(null),
		Browsable(false)
		]
		public System.Object DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{
				dataSource = value;
			}
		}

		#endregion DataSource

		#region Load/Save data from XmlRead/Write

		/// <summary>
		///  The TreeId Constructor can read the Tree's data and styles from an
		///  XML file (with bReadData and/or bReadStyles set to true to
		///  determine what is read in.
		/// </summary>
		/// <param name="filename">
		///  Name of the XML file with the data
		/// </param>
		/// <param name="bReadData">
		/// bool bReadStyles) - Read in bool flags to determine if you
		/// actually want the XML file to load in data (which
		/// it normally should) and/or styles
		/// </param>
		/// <param name="bReadStyles">
		/// Read in bool flags to determine if you
		/// actually want the XML file to load in styles
		/// </param>
		public void ReadXmlFile(String filename, bool bReadData, bool bReadStyles) 
		{
			String sPath;
			// Relative names are resolved against the application's physical path, which requires
			// a live Page and Request.
			String tmpPath = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			sPath = XmlRead.ResolveAppPath(tmpPath, filename);
			
			try
			{
				XmlTextReader rdr = new XmlTextReader(sPath);
				// With no resolver, external entities and DTDs referenced by the file are not
				// fetched.
				rdr.XmlResolver = null;
				ReadXmlText(rdr, bReadData, bReadStyles);
				rdr.Close();
			}
			catch (Exception exc)
			{
				//following check will protect us from throwing exceptions at design-time-- if this is important for anybody
				//they can always remove the check and see the exceptions
				if(((Page)this.Page).Site == null || !((Page)this.Page).Site.DesignMode)
				{
					// Only the message survives; the original type and stack trace are lost. At
					// design time the error is swallowed so the designer keeps working.
					throw new Exception(exc.Message);
				}
			}
		}

		/// <summary> The TreeId Constructor can read the Tree's data and styles from an
		///  XML FILE (with bReadData and/or bReadStyles set to true to determine what is read in
		/// </summary>		
		/// <param name="xmlString">
		///  The xml string with the tree's styles and data
		/// </param>
		/// <param name="bReadData"> 
		///  Read in bool flags to determine if you actually want the XML file to load in data (which
		///it normally should) and/or styles
		/// </param>
		/// <param name="bReadStyles">
		///  Read in bool flags to determine if you actually want the XML file to load in styles
		/// </param>
		public void ReadXmlString (string xmlString, bool bReadData, bool bReadStyles)
		{
			XmlDocument doc = new XmlDocument ();
			// As with file reading, external references in the string are not resolved.
			doc.XmlResolver = null;
			doc.LoadXml (xmlString);
			this.ReadXmlDoc (doc, bReadData, bReadStyles);
		}

		/// <summary>
		/// The TreeId Constructor can read the Tree's data and styles from an
		/// XML STREAM (with bReadData and/or bReadStyles set to true to
		/// determine what is read in)
		/// </summary>
		/// <param name="xmlReader">
		/// XmlTextReader with the styles and data for the tree
		/// </param>	
		/// <param name="bReadData">
		/// Read in bool flags to determine if you
		/// actually want the XML file to load in data (which
		/// it normally should) and/or styles
		/// </param>
		/// <param name="bReadStyles">
		/// Read in bool flags to determine if you
		/// actually want the XML file to load in styles
		/// </param>
		public int ReadXmlText(XmlTextReader xmlReader, bool bReadData, bool bReadStyles) 
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(xmlReader);
			return this.ReadXmlDoc(doc, bReadData, bReadStyles);
		}

		/// <summary>
		/// The TreeId Constructor can read the Tree's data and styles from an XML DOC (with bReadData
		///  and/or bReadStyles set to true to determine what is read in)
		/// </summary>
		/// <param name="xmlDoc">
		/// The XML Document; generally similar to an XML File
		/// </param>
		/// <param name="bReadData">
		/// Read in bool flags to determine if you
		/// actually want the XML file to load in data (which
		/// it normally should) and/or styles
		/// </param>
		/// <param name="bReadStyles">
		/// Read in bool flags to determine if you
		/// actually want the XML file to load in styles
		/// </param>
		public int ReadXmlDoc(System.Xml.XmlDocument xmlDoc, bool bReadData, bool bReadStyles) 
		{
			XmlRead XmlReader = new XmlRead(); 
			return XmlReader.ReadXmlDoc(bReadData, bReadStyles, xmlDoc, this.rp.projectProps, this.rp);
		}

		/// <summary>
		///  The TreeId Constructor can take in a normal XML file and use an XSL style sheet 
		///  to transform that XML file into a seperate XML file that is consumable by UltraTree
		/// </summary>
		/// <param name="dataUrl">The filename which has the tree's data</param>
		/// <param name="xslFile">The filename with the XSL for the transformation</param>
		public void TransformXmlFileIn (String dataUrl, String xslFile)
		{
			// Existing nodes are cleared before the transformed data is loaded, so the result
			// replaces the tree.
			this.Nodes.Clear();

			String tmpPath = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
         
			XmlRead xmlReader = new XmlRead();
			xmlReader.TransformXmlDocIn (XmlRead.ResolveAppPath(tmpPath, xslFile), XmlRead.ResolveAppPath(tmpPath, dataUrl), rp.projectProps, rp);
		}

		/// <summary> This method is used to write/save the tree's data and styles into 
		/// an XML file (with bWriteData and/or bWriteStyles set to true
		/// to determine what is written out )
		/// </summary>
		/// <param name="fileName">
		/// The XML file that the tree styles and data will be written to
		/// </param>
		/// <param name="bWriteData">
		/// Writes out a bool flag telling the xml file what is written out - in reality,
		/// the XML file you just created wil always need the data (because it should always
		/// be true)
		/// </param>
		/// <param name="bWriteStyles">
		/// Writes out a bool flag telling the xml file what is written out - indicates
		/// whether or not the styles are to be written to the file.
		/// </param>
		public void WriteXmlFile (String fileName, bool bWriteData, bool bWriteStyles)
		{
			// The target is resolved against the application's physical path and written as UTF-8.
			String tmpPath = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];

			// see if we can create the stream
			XmlTextWriter xmlWriter = new XmlTextWriter(XmlRead.ResolveAppPath(tmpPath, fileName), System.Text.Encoding.UTF8);
			WriteXmlText (xmlWriter, bWriteData, bWriteStyles);

			xmlWriter.Close();
		}

		/// <summary> This function is used to create an XML string that can be persisted to the
		/// actual view state of the web page. It writes the tree's data and styles into 
		/// an XML string. You can specify what is written out through the bWritedata and bWriteStyles
		/// boolean flags.
		/// </summary>
		/// <param name="bWriteData">
		/// Writes out a bool flag telling the xml file what is written out - in reality,
		/// the XML file you just created wil always need the data (because it should always
		/// be true)
		/// </param>
		/// <param name="bWriteStyles">
		/// Writes out a bool flag telling the xml file what is written out - indicates
		/// whether or not the styles are to be written to the file.
		/// </param>
		/// <returns> the generated xml string containing the tree data </returns>
		public string WriteXmlString(bool bWriteData, bool bWriteStyles)
		{
			XmlDocument doc = new XmlDocument ();
			this.WriteXmlDoc (doc, bWriteData, bWriteStyles);
			return doc.OuterXml;
		}

		/// <summary> This method is used to write/save the tree's data and styles into 
		/// an XML STREAM (with bWriteData and/or bWriteStyles set to true
		/// to determine what is written out )
		/// </summary>
		/// <param name="xmlWriter">
		/// XmlTextWriter that is used to hold stream of XML with all the tree's styles and data
		/// </param>
		/// <param name="bWriteData">
		/// Writes out a bool flag telling the xml file what is written out - in reality,
		/// the XML file you just created wil always need the data (because it should always
		/// be true)
		/// </param>
		/// <param name="bWriteStyles">
		/// Writes out a bool flag telling the xml file what is written out - indicates
		/// whether or not the styles are to be written to the file.
		/// </param>
		public void WriteXmlText(XmlTextWriter xmlWriter, bool bWriteData, bool bWriteStyles) 
		{
			System.Xml.XmlDocument xmlDoc = new XmlDocument();
			this.WriteXmlDoc(xmlDoc, bWriteData, bWriteStyles);
			xmlDoc.WriteTo(xmlWriter);
		}

		/// <summary>
		/// This method is used to write/save the tree's data and styles into an XML DOM (with bWriteDdata
		/// and/or bWriteStyles set to true to determine what is written out)
		/// </summary>
		/// <param name="xmlDoc">
		/// XmlDocument that is used to hold all the tree's styles and data
		/// </param>
		/// <param name="bWriteData">
		/// Writes out a bool flag telling the xml file what is written out - in reality,
		/// the XML file you just created wil always need the data (because it should always
		/// be true)
		/// </param>
		/// <param name="bWriteStyles">
		/// Writes out a bool flag telling the xml file what is written out - indicates
		/// whether or not the styles are to be written to the file.
		/// </param>
		public void WriteXmlDoc(XmlDocument xmlDoc, bool bWriteData, bool bWriteStyles) 
		{
			// A name is generated only when none exists. Example: UniqueID "ctl00$Tree1" becomes
			// "ctl00Tree1". Without a page the name is "Unknown".
			if (rp.Name == null || rp.Name.Length == 0)
			{
				if (this.Page != null)
				{
					rp.Name = this.UniqueID;
                    rp.Name = rp.Name.Replace(":", "");
                    rp.Name = rp.Name.Replace("$", "");
				}
				else
				{
					rp.Name = "Unknown";
				}
			}
			XmlWrite XmlWriter = new XmlWrite();
			XmlWriter.WriteXmlDoc(bWriteData, bWriteStyles, xmlDoc, this.rp.projectProps, this.rp) ;
		}

        #endregion Load/Save data from XmlRead/Write

		#region Events (Incl. FireNow-Type Functions)

		#region Event Descriptions

        /// <summary> Occurs when child nodes are requested and the LoadOnDemand property is set appropriately. </summary>
        public event DemandLoadEventHandler DemandLoad;

        /// <summary> Occurs when a node is clicked. </summary>
        public event NodeClickedEventHandler NodeClicked;

        /// <summary> Occurs when a node is expanded. </summary>
        public event NodeExpandedEventHandler NodeExpanded;

        /// <summary> Occurs when a node is collapsed. </summary>
        public event NodeCollapsedEventHandler NodeCollapsed;

        /// <summary> Occurs when a node is modified in some manner. </summary>
        public event NodeChangedEventHandler NodeChanged;

        /// <summary> Occurs when a node is bound to a data source. </summary>
        public event NodeBoundEventHandler NodeBound;

        /// <summary> Occurs when the selected node is changed. </summary>
        public event NodeSelectionChangeEventHandler NodeSelectionChanged;

        /// <summary> Occurs when a node is dropped. </summary>
        public event NodeDroppedEventHandler NodeDropped;

        /// <summary> Occurs when a node is added. </summary>
        public event NodeAddedEventHandler NodeAdded;

        /// <summary> Occurs when a node is removed. </summary>
        public event NodeRemovedEventHandler NodeRemoved;

        /// <summary> Occurs when a node is checked. </summary>
        public event NodeCheckedEventHandler NodeChecked;
        #endregion Event Descriptions
		#region ScrollNodeIntoView

		/// <summary>
		/// [TreeId Constructor] Forces the tree to scroll to a certain node. If scrolling is not
		/// possible, the tree   ensures that the node shows up first by scrolling if needed.
		/// </summary>
		/// <param name="node">The node to be scrolled </param>
		public  void ScrollNodeIntoView(Node node)
		{
			rp.scrollNode = node;
		}
		#endregion ScrollNodeIntoView

		/// <summary>
		/// Returns a node from the address supplied
		/// </summary>
		/// <param name="address">address to use to find Node</param>
		/// <returns>The node at the address, or null if there is none.</returns>
		public Node GetNodeFromId(string address)
		{

			// This is NOT efficient but is its just to ensure server-side is in sync
			// client side will not use this...

			String[] addressArray = address.Split('_');
			// Segments after the first are 1-based child positions. For example, "Node_2_3"
			// resolves to this.Nodes[1].Nodes[2]. The first segment is never read, whatever it
			// holds. An address without an underscore yields null. So does a segment that is not a
			// short, is zero or negative, or points past the current children.
			int size = addressArray.Length;

			Nodes curNodes = this.Nodes;
			Node curNode = null;

			for (int i = 1; i < size; ++i)
			{
				short position;
				if (!short.TryParse(addressArray[i], out position))
				{
					return null;
				}

				// Position 1 maps to index 0, so a posted "0" falls below the range and returns
				// null.
				int index = position - 1;
				if (index < 0 || index >= curNodes.Count)
				{
					return null;
				}

				   
				curNode = curNodes[index];
				if (curNode == null)
				{
					return null;
				}

				// Descend one level; the next segment indexes this node's children.
				curNodes = curNode.Nodes;
			}
			
			return curNode;
		}


		/// <summary>
		/// Fires the DemandLoad event using the node.
		/// Generally you will just call RaisePostBackEvent(postBackValue)
		/// with the published format for the postdata.
		/// </summary>
		/// <param name="node">node that will be sent to DemandLoad event</param>
		public virtual void OnDemandLoad (Node node)
		{			
			if (DemandLoad != null)
			{
                WebTreeNodeEventArgs e = new WebTreeNodeEventArgs(node);
				DemandLoad(this, e);
			}
		}

        #region OnNodeClicked

		/// <summary> Raises NodeClicked event </summary>
		/// <param name="node"> Node that was clicked </param>
		public virtual void OnNodeClicked(Node node)
		{
			if (NodeClicked != null)
			{
				NodeClicked(this, new WebTreeNodeEventArgs(node));
			}
		}

		#endregion OnNodeClicked

		#region OnNodeExpand

		/// <summary> Raises NodeExpanded event </summary>
		/// <param name="node"> Node that was expanded </param>
		public virtual void OnNodeExpand(Node node)
		{
			if (NodeExpanded != null)
			{
				NodeExpanded(this, new WebTreeNodeEventArgs(node));
			}
		}

        #endregion OnNodeExpand

		#region OnNodeCollapse

		/// <summary> 
		/// [Developer Constructor]  Raises NodeCollapsed event </summary>
		/// <param name="node"> Node that was collapsed </param>
		public virtual void OnNodeCollapse(Node node)
		{
			if (NodeCollapsed != null)
			{
				NodeCollapsed(this, new WebTreeNodeEventArgs(node));
			}
		}

		#endregion OnNodeCollapse

		#region OnNodeChanged

		/// <summary> Raises NodeChanged event </summary>
		/// <param name="node"> Node that was changed </param>
		/// <param name="oldText"> The old text of the Node that was changed </param>
		public virtual void OnNodeChanged(Node node, String oldText)
		{
			if (NodeChanged != null)
			{
				NodeChanged(this, new WebTreeNodeEventArgs(node, oldText));
			}
		}

		#endregion OnNodeChanged

		#region OnNodeChecked

		/// <summary> 
		/// [Developer Constructor] Raises NodeChecked event </summary>
		/// <param name="node"> Node that was checked </param>
		/// <param name="oldChecked"> Old checked status (boolean) </param>
		public virtual void OnNodeChecked(Node node, bool oldChecked)
		{
			if (NodeChecked != null)
			{
				NodeChecked(this, new WebTreeNodeCheckedEventArgs(node, oldChecked));
			}
		}

		#endregion OnNodeChecked

		#region OnNodeBound

		/// <summary> Raises NodeBound event </summary>
		/// <param name="node"> The WebTreeNode that was data bounds </param>
		public virtual void OnNodeBound (Node node)
		{
			if (NodeBound != null)
			{  
                // NodeBound passes no old text.
                WebTreeNodeEventArgs e = new WebTreeNodeEventArgs(node, null);
				NodeBound(this, e);
			}
		}

		#endregion OnNodeBound

		#region OnNodeSelectionChanged

		/// <summary> Raises NodeSelectionChanged event </summary>
		/// <param name="node"> WebTreeNode taht was now selected </param>
		public virtual void OnNodeSelectionChanged(Node node)
		{
			if (NodeSelectionChanged != null)
			{
                WebTreeNodeEventArgs e = new WebTreeNodeEventArgs(node, null);
				NodeSelectionChanged (this, e);
			}
		}

		#endregion OnNodeSelectionChanged

		#region OnNodeDropped

		/// <summary>
		/// [Developer Constructor] Raises NodeDropped event </summary>
		/// <param name="node"> Node that was dropped </param>
		/// <param name="sourceName"> The source controls Name from which the node was dropped </param>
		/// <param name="nodeData"> The source node's address used to identity the node on the client. </param>
		public virtual void OnNodeDropped(Node node, string sourceName, string nodeData)
		{
			if (NodeDropped != null)
			{
				NodeDropped(this, new WebTreeNodeDroppedEventArgs(node, sourceName, nodeData));
			}
		}

		#endregion OnNodeDropped

		#region OnNodeAdded

		/// <summary> Raises NodeAdded event </summary>
		/// <param name="node"> WebTreeNode taht was added </param>
		public virtual void OnNodeAdded(Node node)
		{
			if(NodeAdded != null)
			{
                WebTreeNodeEventArgs e = new WebTreeNodeEventArgs(node, null);
				NodeAdded(this, e);
			}
		}

        #endregion OnNodeAdded

		#region OnNodeRemoved

		/// <summary> Raises NodeRemoved event </summary>
		/// <param name="node"> WebTreeNode taht was removed </param>
		public virtual void OnNodeRemoved(Node node)
		{
			if (NodeRemoved != null)
			{
                WebTreeNodeEventArgs e = new WebTreeNodeEventArgs(node, null);
				NodeRemoved(this, e);
			}
		}

		#endregion OnNodeRemoved
        
        #region RaisePostBackEvent

        /// <summary>
		/// Interprets and handles the encoded event messages sent to the server from the client
        /// (client-side code sends the eventArgument message).
        /// </summary>
        /// <param name="eventArgument">The encoded event message.</param>
		public void RaisePostBackEvent(string eventArgument)
		{
			if (eventArgument == null) return;

			// Format of eventArgument = {address}:<eventname> <eventdata>
			//	{address} = NodeId in the form "Node_1_4_7" (The path down the tree)
            string[] args = eventArgument.Split(':');
			if (args == null) return;			
			// Without at least an address and an event name there is nothing to act on.
			if (args.Length < 2) return;	// right now we must be at least 2

			// find the node 
			Node n = GetNodeFromId(args[0]);
			if (n == null)
			{
				// this will happen when in SingleBranchExpand mode, for example, when an
				// uplevel node's child has been clicked -- the client-side code
				// hasn't had a chance yet to refresh that branch of the tree yet
				// since nothing else needed the refresh, so nothing should be done...
				return; 
			}

			// Edit
			if ((args[1] == "Edit"))
			{				
				return;
			}
			
			// Clicked
			if ((args[1] == "Clicked"))
			{
				// Selection is set before the handler runs, so NodeClicked handlers already see
				// the clicked node as SelectedNode.
				SelectedNode = n;
				OnNodeClicked(n);
				return;
			}
			
			// Expand
			if ((args[1] == "Expand"))
			{
				if (SingleBranchExpand)
				{
					// Everything is collapsed first and the ancestors are then re-expanded. That
					// leaves only the path down to n open.
					CollapseAll();
					for (Node pn = n.Parent; pn != null; pn = pn.Parent)
						pn.Expanded = true;
				}
				n.Expanded = true;
				OnNodeExpand(n);
				return;
			}
			
			// Collapse
			if ((args[1] == "Collapse"))
			{
				// this is a "hack" but apparently the best approach:
				// we want to reset the selected node to be this parent node
				// so that uplevel doesn't jump to the previously selected node
				// when the parent node is collapsed.  :p
				Node thisNode;
				// If the current selection lies inside the branch being collapsed, selection moves
				// to n and NodeClicked is raised for it. n occurs at most once on the owner chain,
				// so this happens at most once.
				thisNode = this.SelectedNode;
				if (thisNode != null)
				{
					thisNode = (Node)thisNode.Owner;
					for(; thisNode!=null; thisNode = (Node)thisNode.Owner)
						if (thisNode == n)
						{
							this.SelectedNode = n;
							OnNodeClicked(n);
						}
				}

				n.Expanded = false;
				OnNodeCollapse(n);
				return;
			}

			// Checked
			if ((args[1] == "Checked"))
			{
				// The previous state is captured before assigning, so a handler can tell a real
				// change from a repeated check.
				bool oldChecked = n.Checked;
				n.Checked = true;
				OnNodeChecked(n, oldChecked);
				return;
			}

			// Unchecked
			if ((args[1] == "Unchecked"))
			{
				bool oldChecked = n.Checked;
				n.Checked = false;
				OnNodeChecked(n, oldChecked);
				return;
			}

			// DemandLoad (Manual Mode)
			if (args[1] == "DemandLoad")
			{
				if (SingleBranchExpand && n != null)
				{
					CollapseAll();
					n.Expanded = true;
					// outer branch
					for (Node pn = n.Parent; pn != null; pn = pn.Parent)
						pn.Expanded = true;
				}
				// DemandLoad is raised only in Manual mode. In the other modes the message only
				// adjusts expansion.
				if (rp.LoadOnDemand == LoadOnDemand.Manual)
					this.OnDemandLoad(n);
				return;
			}

			// NodeDropped Event
			if (args[1] == "Dropped")
			{
				// The third part is the source control name, and the fourth is the URL-encoded
				// source node address.
				string sourceControlName = args[2];				
				string nodeData = HttpUtility.UrlDecode(args[3]);
				OnNodeDropped(n, sourceControlName, nodeData);
			}
		}
        #endregion RaisePostBackEvent
		#region GetPostBackData

        #region LoadPostData

        /// <summary>
        /// IPostBackDataHandler interface implementation
        /// </summary>
        /// <param name="postDataKey">The key identifier for this control.</param>
        /// <param name="values">The collection of all incoming name values.</param>
        /// <returns>True if the server control's state changes as a result of the postback.</returns>
		public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection values)
		{	
			// A missing or empty field returns false before anything else runs. That includes the
			// smart-callback check below, so a callback is only recognised when the tree's own
			// field was posted.
			_value	= values[this.UniqueID];
			if (_value == null || _value.Length == 0)
			{
				return false;
			}

			if (values["__CALLBACKPARAM"] != null)
			{
				this._callbackParam = values["__CALLBACKPARAM"];
				this.RaiseCallbackEventHandler(this._callbackParam);
			}

			// Read in the XML data
			System.Xml.XmlDocument xml = new XmlDocument();
			// With no resolver, nothing external referenced by the posted text is fetched while
			// parsing.
			xml.XmlResolver = null;

			try
			{
				// The client URL-encodes the state. Decoding uses the server's default encoding,
				// and Trim drops surrounding whitespace that LoadXml would reject. Text that still
				// fails to parse is treated as no change.
				string decodedData = HttpUtility.UrlDecode(_value, System.Text.Encoding.Default).Trim();
				xml.LoadXml (decodedData);
			}
			catch (System.Exception)
			{
				return false;
			}

			// since this call can be made for other get post data events (like focus on this page),
			// be sure to ignore any calls that aren't intended for the tree
			if (!xml.HasChildNodes) // not a tree related call
				return false;

			this.xmlPostDataNode = xml;

			// if load on demand reports type for server handling, it
			// will have the xml containing the node data that was selected and clicked
			// note: so nodes will need to be cleared first - the branch

			if (this.LoadOnDemand == LoadOnDemand.Automatic ||
				this.LoadOnDemand == LoadOnDemand.AutomaticSmartCallbacks)
			{
				// Load-on-demand data is read before the general pass. That way, collapsed
				// branches are already emptied and expandList is filled before posted addresses
				// are matched.
				this.ProcessLoadOnDemandData(this.xmlPostDataNode);
			}
			
			
			// Posted addresses only make sense against the node structure they were built from.
			// With view state on, or nodes already present, that structure exists now. Otherwise
			// the work waits for DataBind, which runs it once binding has rebuilt the nodes.
			this.bDeferPostDataProcessing = false;
			// Process the post back data, since EnableViewState is true.
			if (this.EnableViewState) {
				ProcessPostData(this.xmlPostDataNode);
			} else if (this.Nodes.Count > 0) {
				ProcessPostData(this.xmlPostDataNode);
			} else {
				this.bDeferPostDataProcessing = true;
			}

			// Returning true makes the page call RaisePostDataChangedEvent later, which is where
			// the queued handlers run.
			return true;
		}



		/// <summary>
		/// Only the Automatic modes reach this method. Each node element with Expanded="true" has
		/// its address recorded in expandList. Each with Collapsed="true" has the children of the
		/// matching server node cleared, so they are loaded again on the next expand.
		/// </summary>
		private void ProcessLoadOnDemandData(System.Xml.XmlNode doc)
		{
			System.Xml.XmlNode xmlnode = doc.FirstChild;

			// Rebuilt on every call. DataBind hands it to the DataSet binding only.
			expandList = new System.Collections.ArrayList();

			if ("WebTree".Equals(xmlnode.Name))
			{
			 
				// Process global attributes, start at the same level.
				ClientStateXmlParser.ProcessXmlData(this, xmlnode, this, true, this.eventList);
				xmlnode = xmlnode.FirstChild;

				for (; xmlnode != null; xmlnode = xmlnode.NextSibling)
				{
					if ("Nodes".Equals(xmlnode.Name))
					{
						// Process the nodes.
						for (System.Xml.XmlNode nodes=xmlnode.FirstChild; nodes!= null; nodes=nodes.NextSibling)
						{
							foreach(System.Xml.XmlAttribute atrb in nodes.Attributes)
							{								
								if (atrb.Name == "Expanded" && atrb.Value == "true")
								{									
									
									string idString = nodes.Name;
									int pos = idString.IndexOf("_");
									// Example: an element named "Node_1_4" gives "_1_4".
									// GetNodeFromId skips the segment before the first underscore,
									// so the empty leading segment here is ignored just as "Node"
									// would be.
									expandList.Add(idString.Substring(pos));
								
								}
								else if ((this.LoadOnDemand == LoadOnDemand.Automatic ||
									this.LoadOnDemand == LoadOnDemand.AutomaticSmartCallbacks)
									&& atrb.Name == "Collapsed" && atrb.Value == "true")
								{
									// we need to handle the collapse.
									string idString = nodes.Name;
									int pos = idString.IndexOf("_");
									string displayChain = idString.Substring(pos);
									Node n = this.GetNodeFromId(displayChain);
									if (n != null)
									{
										// also need to clear the nodes.
										if (n.HasNodes)
										{
											n.Nodes.Clear();
										}
									}
								}
							}
						}
					}
				}
			}
		}



		/// <summary> The base class method implementation to get and process the possible postdata
		/// Gets the xml and iterates through the child nodes, and uses attribute values
		/// to determine the type of update was performed. The operation is then added to the 
		/// list of events to fire when all the posted back nodes have been processed. 
		/// When the base xml node for a node is reached, we continue processing the child nodes 
		/// of this node to check property changes.
		/// Once it has processed the child xml we continue recursively with the next node that is
		/// at the same 
		/// </summary>
		/// <param name="doc"> The message posted back from the client containing the xml.</param>		
		private void ProcessPostData(System.Xml.XmlNode doc)
		{
			// Applies one posted client state in a fixed order: global attributes first, then each
			// child of every Nodes element in document order, then the selected node. Changes are
			// only queued in eventList here; handlers run in RaisePostDataChangedEvent.
			System.Xml.XmlNode xmlnode = doc.FirstChild;

			// The list is replaced, not appended to, so only the events of the latest processing
			// pass are ever raised.
			this.eventList = new System.Collections.ArrayList();

			if ("WebTree".Equals(xmlnode.Name))
			{
			 
				// Process global attributes, start at the same level.
				ClientStateXmlParser.ProcessXmlData(this, xmlnode, this, true, this.eventList);
				xmlnode = xmlnode.FirstChild;
			
				for (; xmlnode != null; xmlnode = xmlnode.NextSibling)
				{
					if ("Nodes".Equals(xmlnode.Name))
					{
						
                        System.Xml.XmlNode nodes = xmlnode.FirstChild;
                        
                        while(nodes!= null)
						{
							Node node = null;

                          
							// Check if node was Added OR REMOVED
							if ( nodes.Attributes["Add"] != null)
							{
								// A node added and then removed on the client never existed on the
								// server, so it is skipped without applying attributes or queuing
								// an event.
								if (nodes.Attributes["Remove"] != null)
								{
									// was added and removed.
									nodes = nodes.NextSibling;
									continue;
								}
								// Add.
								node = new Node();
								// "Add" holds the sibling position to insert at, and -1 means
								// append. A value that is not a number makes Convert.ToInt32
								// throw.
								int index = System.Convert.ToInt32(((System.Xml.XmlNode)nodes.Attributes["Add"]).Value);
								
								// if the node already exists then set its attribute.
								// This might happen if we have setting specified in viewstate
								// but we are overriding with postdata.
								
								// The nodeId is of form NodeIdString_{index} - ie:(Node_1_3)
								// We need to get the ID string of parent node first.
								string idString = nodes.Name;

								// get the index of the last _
								int lastPos = idString.LastIndexOf('_');								
								// The parent address is the node's own address minus its last
								// segment. "Node_1_3" gives "Node_1", the first root node, and the
								// new node goes under it. "Node_3" gives "Node", which
								// GetNodeFromId resolves to null, so the new node goes into the
								// root collection.
								idString = idString.Substring(0, lastPos);									
								Node parentNode = this.GetNodeFromId(idString);								

								
								if (index == -1)
								{
									if (parentNode == null)
									{
										this.Nodes.Add(node);
									}
									else
									{
										parentNode.Nodes.Add(node);
									}
								}
								else
								{
									if (parentNode == null)
									{
										// Siblings are handled in document order. Adds and removes
										// earlier in the same post have therefore already shifted
										// this collection when the position is applied.
										this.Nodes.Insert(index, node);
									}
									else
									{
										parentNode.Nodes.Insert(index, node);
									}
								}
								System.Web.UI.Pair p = new System.Web.UI.Pair(EventType.AddNode, node);
								this.eventList.Add(p);
							}
							else if (nodes.Attributes["Remove"] != null)
							{
								// Removes the node.
								node = this.GetNodeFromId(nodes.Name);
								if (node != null)
								{
									if (node.Parent == null)
									{
										this.Nodes.Remove(node);
									}
									else
									{
										node.Parent.Nodes.Remove(node);
									}
								}

								// The removal event is queued even when no node matched the
								// address, so NodeRemoved can receive null.
								System.Web.UI.Pair p = new System.Web.UI.Pair (EventType.RemoveNode, node);
								// Adds to eventlist.
								this.eventList.Add(p);
								// Clearing node keeps the attribute pass below from running on a
								// node that was just removed.
								node = null;
							}
							else if (nodes.Attributes["Drop"] != null)
							{
								// Get the node.
								node = this.GetNodeFromId(nodes.Name);

								// Create the triplet with the nodedata
								if (node != null)
								{
									System.Xml.XmlAttribute nodeData = nodes.Attributes["nodeData"];
									string value = null;
									if (nodeData != null)
									{
										value = nodeData.Value;
									}

									// A drop is queued as a Triplet carrying the raw nodeData
									// value, which is null when the attribute is absent.
									// RaisePostDataChangedEvent raises nothing for it. NodeDropped
									// is raised from the "Dropped" postback message instead.
									System.Web.UI.Triplet trip = 
										new System.Web.UI.Triplet (EventType.DropNode, node, value);

									this.eventList.Add(trip);
								}
							}
							else
							{
								// Get the node and set its attributes.
								node = this.GetNodeFromId(nodes.Name);
							}

							// Added nodes get their attributes only after insertion, so anything
							// the parser derives from position sees the final place.
							if (node != null)
							{
								// Process the node attributes.
								ClientStateXmlParser.ProcessXmlData(this, nodes, node, true, this.eventList);	
							}

							// Move to next Node.
							nodes = nodes.NextSibling;		
						}
						
					}
				}

				// The SelectedNode attribute is resolved after all adds and removes, so its
				// address refers to the updated structure. Its event is queued last.
				xmlnode = doc.FirstChild;
				// Process new selected node data.
				System.Xml.XmlAttribute xmlatrb = xmlnode.Attributes["SelectedNode"];
				if (xmlatrb != null) {
					Node selNode = null;
					selNode = this.GetNodeFromId(xmlatrb.Value);
					if (selNode != null)
					{
						this.SelectedNode = selNode;
						System.Web.UI.Pair p = new System.Web.UI.Pair(EventType.SelectionChange, selNode);
						// Add to event list.
						eventList.Add(p);
					}
				}
			}

			// register to postback.
			if (this.bDeferPostDataProcessing == true) {
				// On the deferred path from DataBind the flag is still set at this point, so the
				// queued events are raised immediately. On the normal LoadPostData path the flag
				// is false, and the page raises them later.
				this.RaisePostDataChangedEvent();
			}
		}


		#endregion LoadPostData

        #region RaisePostDataChangedEvent

        /// <summary>
        /// Interprets and handles the encoded event messages sent to the server from the client.
        /// (IPostBackDataHandler interface implementation)
        /// </summary>
		public virtual void RaisePostDataChangedEvent()
		{
			// if we deferred, then process now.
			if (this.LoadOnDemand == LoadOnDemand.Manual && 
				this.bDeferPostDataProcessing == true && 
				this.xmlPostDataNode != null)
			{
				// The flag is cleared before processing so that ProcessPostData does not call back
				// into this method.
				this.bDeferPostDataProcessing = false;
				this.ProcessPostData(this.xmlPostDataNode);
			}
			
			// Raise the events.
			if (this.eventList != null)
			{
				// Events are raised in queued order: node changes in document order, selection
				// change last.
				foreach (object obj in this.eventList)
				{
					// An entry that is neither a Pair nor a Triplet keeps type None and matches no
					// case.
					EventType type = EventType.None;
					Node n = null;
					object extra = null;

					if (obj is System.Web.UI.Pair)
					{
						System.Web.UI.Pair p = (System.Web.UI.Pair) obj;
						type = (EventType)p.First;
						n = (Node)p.Second;
						extra = null;
					}
					else if (obj is System.Web.UI.Triplet)
					{
						System.Web.UI.Triplet t = (System.Web.UI.Triplet) obj;
						type = (EventType) t.First;
						n = (Node)t.Second;
						extra = t.Third;
					}

					switch(type)
					{
						case EventType.AddNode:
							this.OnNodeAdded(n);
							break;
						case EventType.RemoveNode:
							this.OnNodeRemoved(n);
							break;
						case EventType.SelectionChange:
							this.OnNodeSelectionChanged(n);
							break;
						case EventType.ExpandNode:
							this.OnNodeExpand(n);
							break;
						case EventType.CollapseNode:
							this.OnNodeCollapse(n);
							break;
						case EventType.EditNode:
							this.OnNodeChanged(n, (string)extra);
							break;
						case EventType.CheckNode:
							// Checked already holds the posted state at this point, so the
							// previous state is taken as its inverse.
							bool checkState = !n.Checked;
							this.OnNodeChecked(n, checkState);
							break;
						// Drop entries raise nothing here.
						case EventType.DropNode:
							break;
					}
				}
			}
			
		}

        #endregion RaisePostDataChangedEvent

		#region SmartCallback

		/// <summary>
		/// Created only during LoadPostData when a callback parameter is posted; OnPreRender checks
		/// it.
		/// </summary>
		private SmartCallback smartCallback = null;

		private void RaiseCallbackEventHandler(string eventArgument)
		{
			this.smartCallback = SmartCallback.CreateSmartCallback(
				eventArgument, this.Page,
				this);
		}
        #endregion SmartCallback

		#endregion GetPostBackData

        #region ISmartCallbackRender Members

		/// <summary>
		/// 
		/// INTERNAL IMPLEMENTATION of ISmartCallback render --
		/// MUST be public or passed in as an delegate reference
		/// to call AJAX methods
		/// 
		/// CALL AS AN EVENT lookupNodesCallback is the XMLHTTP
		/// callback method - you just need to declare it in JavaScript
		/// 
		/// The rendering logic is highly custom and hence implemented
		/// exclusively for a given control
		/// </summary>
		/// <param name="context"> 
		///  Contextual information (the viewstate is not loaded
		///  so we pass whatever is need in retreiving the object
		/// </param>
		/// <returns>The rendered child nodes, or a message when there are none.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public StringWriter Render(Hashtable context) 
		{
			// The context carries the values the callback needs, because view state is not loaded
			// for this request.
			string id			= (string)context["nodeId"];
			string dataPath		= (string)context["dataPath"];
			string displayChain = (string)context["displayChain"];
			int iLevel			= 
				System.Convert.ToInt32((string)context["level"]);

			StringWriter sw = new StringWriter();
			HtmlTextWriter tw = 
				new System.Web.UI.HtmlTextWriter(sw);

			Node node = null;
			try
			{
				// find the node (should yield a child)
				node = this.GetNodeFromId(id);
				// An unknown id gets a fresh detached node, so DemandLoad still runs and can fill
				// it.
				if (node == null)
					node = new Node();

				// set the datapath on the node in
				// case it is needed for data bind
				node.SetDataPath(dataPath);

				// call the LoadOnDemand event, which will be used to 
				// programmatically add node.Nodes
				this.OnDemandLoad(node);
				// The reply is node HTML, the literal "NoData", or text starting with
				// "Exception:". Callers tell them apart by that prefix.
				if (node.Nodes.Count > 0) 
				{
					// BOTH SERVER-SIDE NODE LOOKUP AND THE MANUAL
					// LOOKUP need to populate parent/child attributes:
					// "isParent=\"true\""
					this.WriteNodesToHtml(
						node, id, iLevel, displayChain, tw);
				}
				else 
				{
					tw.Write("NoData");
				}
			}
			catch (System.Exception e)
			{
				tw.Write("Exception:" + 
			    Infragistics.WebUI.UltraWebNavigator.SR.GetString("SCB_Exception") + "<BR>" + e.Message);
			}

			return sw;
		}

		#endregion ISmartCallbackRender Members

		#endregion Events (Incl. FireNow-Type Functions)

		#region IUltraLicensedComponent

        /// <summary>
		/// Cleans up the license associated with the UltraWebTree object.
        /// </summary>
		public override void Dispose()
		{
			// The license is disposed at most once and then dropped.
			if (this.license != null)
			{
				this.license.Dispose();
				this.license = null;
			}

			base.Dispose();
		}
		private UltraLicense license = null;
		Infragistics.WebUI.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return license;
			}
		}
		
		#endregion IUltraLicensedComponent
		#region About


		/// <summary>
		/// Provides access to the about dialog in the designer.
		/// </summary>
		[DesignOnly(true)]
		[Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.1087, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", 
			typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Design"),
		LocalizedDescription("LD_UltraWebTree_P_Aboutgetreturn"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		EditorBrowsable(EditorBrowsableState.Never),
		ParenthesizePropertyName(true)]
		public object About
		{
			get 
			{
				return null;
			}
		}

		#endregion About
        #region ISupportPresetSerialization Members
        System.Xml.XmlDocument Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization.FilterDocument
        {
            get
            {
                // The mask document is cached after the first successful load.
                if (this.filterDoc != null)
                    return this.filterDoc;

                System.Xml.XmlDocument doc = null;
                System.IO.Stream stream = null;
                XmlTextReader xmlTextReader = null;
                try
                {
                    stream = typeof(Infragistics.WebUI.UltraWebNavigator.UltraWebTree).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebNavigator.UltraWebTreePresetMask.xml");

                    // A missing resource returns null without caching, so it is looked up again
                    // next time. Load errors are swallowed, and filterDoc stays null.
                    if (stream == null)
                        return null;

                    xmlTextReader = new XmlTextReader(stream);

                    if (xmlTextReader != null)
                    {
                        doc = new System.Xml.XmlDocument();
                        doc.Load(xmlTextReader);
                    }

                    this.filterDoc = doc;
                }
                catch (Exception)
                {
                    // do nothing too heavy weight!!!!
                }
                finally
                {
                    // The reader and stream are closed on every path, including after a swallowed
                    // error.
                    if (xmlTextReader != null)
                        xmlTextReader.Close();

                    xmlTextReader = null;

                    if (stream != null)
                        stream.Close();

                    stream = null;
                }

                return this.filterDoc;
            }
        }
        private System.Xml.XmlDocument filterDoc = null;

        #region SavePreset

        /// <summary>
        /// Saves the settings of the tree as a preset to the specified file.
        /// </summary>
        /// <param name="filePath">The file the preset is written to.</param>
        /// <param name="name">The name of the preset.</param>
        /// <param name="desc">The description of the preset.</param>
        /// <param name="presetType">The kind of settings saved in the preset.</param>
        public void SavePreset(string filePath, string name, string desc, PresetType presetType)
        {
            Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, filePath,
                        name, desc, presetType);
        }

        /// <summary>
        /// Saves the settings of the tree as a preset to the specified text writer.
        /// </summary>
        /// <param name="textWriter">The writer the preset is written to.</param>
        /// <param name="name">The name of the preset.</param>
        /// <param name="desc">The description of the preset.</param>
        /// <param name="presetType">The kind of settings saved in the preset.</param>
        public void SavePreset(System.IO.TextWriter textWriter, string name, string desc, PresetType presetType)
        {
            Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, textWriter,
                        name, desc, presetType);
        }

        /// <summary>
        /// Saves the settings of the tree as a preset to the specified stream.
        /// </summary>
        /// <param name="stream">The stream the preset is written to.</param>
        /// <param name="name">The name of the preset.</param>
        /// <param name="desc">The description of the preset.</param>
        /// <param name="presetType">The kind of settings saved in the preset.</param>
        public void SavePreset(System.IO.Stream stream, string name, string desc, PresetType presetType)
        {
            Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, stream,
                        name, desc, presetType);
        }

        #endregion SavePreset

        #region LoadPreset

        /// <summary>
        /// Loads the preset from the specified file.  If the reset flag is true
        /// then the existing values are cleared.
        /// </summary>
        /// <param name="filePath">The file the preset is read from.</param>
        /// <param name="reset">Whether the existing values are cleared first.</param>
        public void LoadPreset(string filePath, bool reset)
        {
            Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, filePath, reset);
        }

        /// <summary>
        /// Loads the preset from the specified stream.
        /// </summary>
        /// <param name="stream">The stream the preset is read from.</param>
        /// <param name="reset">Whether the existing values are cleared first.</param>
        public void LoadPreset(System.IO.Stream stream, bool reset)
        {
            Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, stream, reset);
        }

        /// <summary>
        /// Loads the preset from the specified text reader.
        /// </summary>
        /// <param name="reader">The reader the preset is read from.</param>
        /// <param name="reset">Whether the existing values are cleared first.</param>
        public void LoadPreset(System.IO.TextReader reader, bool reset)
        {
            Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, reader, reset);
        }

        #endregion LoadPreset

        #endregion ISupportPresetSerialization Members

		/// <summary>
		/// Filled by ProcessPostData and consumed by RaisePostDataChangedEvent.
		/// </summary>
		private System.Collections.ArrayList eventList;

		/// <summary>
		/// Filled by ProcessLoadOnDemandData and passed to the DataSet binding in DataBind.
		/// </summary>
		private System.Collections.ArrayList expandList;

		/// <summary>
		/// Set when posted state arrived before any nodes existed to apply it to. It is cleared
		/// once DataBind or RaisePostDataChangedEvent applies that state.
		/// </summary>
		private bool bDeferPostDataProcessing = false;

        /// <summary>
        /// The last posted state document, kept so that deferred processing can run after binding.
        /// </summary>
        private System.Xml.XmlNode xmlPostDataNode;
    }
}
