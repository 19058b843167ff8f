using System;
using System.Data;
using System.Globalization;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using System.Drawing.Design;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;

using System.Runtime.CompilerServices;
using System.ComponentModel.Design;
using System.ComponentModel;

using Infragistics.WebUI.UltraWebNavigator.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Util;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.Shared;

using System.Xml;


namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Web menu control that renders a hierarchy of items as a horizontal, vertical or popup menu.
	/// </summary>
	[
	LicenseProvider(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider))
	,DefaultProperty("Items")
	,DefaultEvent("MenuItemClicked")
	,ToolboxData("<{0}:UltraWebMenu runat=server></{0}:UltraWebMenu>")
	,ParseChildren(true)
	,UltraLicense("UltraWebNavigator")
	,Designer("Infragistics.WebUI.UltraWebMenu.Design.UltraMenuDesigner,Infragistics.WebUI.UltraWebMenu.v" + AssemblyVersion.Version + ".Design, Version=" + AssemblyVersion.VersionWithPublicKey)
	,Infragistics.WebUI.Design.IntellisenseTargetNamespace("http://schemas.webcontrols.example/ASPNET/WebControls/WebMenu")
	]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification="This class handles the dispose of its License object.")]
	public class UltraWebMenu : WebControl, IPostBackEventHandler, IPostBackDataHandler, Infragistics.WebUI.Shared.IUltraLicensedComponent, Infragistics.WebUI.Design.IGetClientSideEvents, ISupportPresetSerialization
	{
		#region Property default constants

		internal const string ImageDirectoryDefault = "/ig_common/images/";
		internal static string SubMenuImageDefault = "ig_menuTri.gif";
		internal string JavaScriptFileNameDefault = "/ig_common/20061/scripts/ig_webmenu.js";

		#endregion //Property default constants

		internal RenderProps rp = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraWebMenu() : base()
		{
			// rp is created first because every property of this control reads and writes through
			// it, including those set by the license check and the lines below.
			this.rp					= new RenderProps();
			this.rp.webMenu				= this;
			this.rp.ImageDirectory			= UltraWebMenu.ImageDirectoryDefault;
			this.rp.ExpandImage = UltraWebMenu.SubMenuImageDefault;

			try
			{
				#region Register UltraLicense
				Type type = typeof(Infragistics.WebUI.UltraWebNavigator.UltraWebMenu);
				// A NullReferenceException from validation is swallowed, leaving license null. Any
				// other licensing failure still propagates out of the constructor.
				this.license = System.ComponentModel.LicenseManager.Validate(type, this) as UltraLicense;
				#endregion
			}
			catch (System.NullReferenceException)
			{
			}

			// The default target is HorizontalMenu, which matches the default of WebMenuTarget.
			this.rp.Items		= new Infragistics.WebUI.UltraWebNavigator.Items();
			this.rp.styles		= new Styles();
			this.rp.Levels		= new Levels();
			this.rp.projectProps	= new ProjectProps();
			this.rp.ProjectProps.ComponentTarget = Infragistics.WebUI.UltraWebNavigator.ComponentTarget.HorizontalMenu;

			this.dataBinding = new DataBinding(this);

			// Design mode and the item-to-control links are set at Init. Once Init has run, they
			// are not set up again unless DataBind or LoadViewState does so.
			this.Init += new System.EventHandler(this.Control_Init);
		}

		#region IGetClientSideEvents

		string Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID;
		}

		object Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideEvents()
		{
			return this.MenuClientSideEvents;
		}

		#endregion

		#region Control_Init
		private void Control_Init(object sender, System.EventArgs e)
		{
			#region Set DesignMode
			Page page = this.Page;

			if ((this.Site != null && this.Site.DesignMode) ||
				(page != null && page.Site != null && page.Site.DesignMode))
			{
			    this.rp.DesignMode = true;
			}
			#endregion

			// Declared items are parsed before Init, so they only learn their owning control here.
			this.Items.setControl(this);
		}
		#endregion

		/// <summary>
		/// Returns the style object used by the menu.
		/// </summary>
		/// <returns></returns>
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			// The WebControl style and rp.Style are the same object, so Padding, Margin,
			// BackImageUrl and base style properties all write to what the renderer reads.
			return this.rp.Style;
		}

		#region Section508Compliant
		/// <summary>
		/// Gets/Sets a value that determines if the control should render in a Section 508 compliant mode.
		/// </summary>
		[DefaultValue(false)]
		[LocalizedDescription("LD_Section508Compliant")]
		[LocalizedCategory("LC_Behavior")]
		public bool Section508Compliant
		{
			get { return this.rp.Section508Compliant; }
			set { this.rp.Section508Compliant = value; }
		}
		#endregion Section508Compliant

		#region MaxDataBindDepth
		/// <summary>
		/// Gets or sets the maximum recursion depth when binding data to the <see cref="UltraWebMenu">UltraWebMenu</see>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// MaxDataBindDepth controls the levels of data which are bound to the <see cref="UltraWebMenu">UltraWebMenu</see>. 
		/// For example, if MaxDataBindDepth is 1, only 1 level of data is bound to the <see cref="UltraWebMenu">UltraWebMenu</see>; 
		/// this maps to bindings to the <see cref="UltraWebMenu">UltraWebMenu</see>'s <see cref="Items">Items</see> collection. 
		/// </p>
		/// <p class="body">
		/// Data which would be bound to levels beyond the MaxDataBindDepth is not bound. Those nodes can be later bound
		/// on demand, client or server side depending on the navigator used.
		/// </p>
		/// <p class="body">
		/// Setting this property to -1 results in depth being ignored so that all child data is bound. Altering this
		/// property results in <see cref="DataBinding">DataBinding</see> being triggered when the control is refreshed
		/// in a form POST. At this time, the navigator's <see cref="Items">Items</see> collection is cleared.
		/// </p>
		/// <p> 
		/// Note: This property can also be changed by the <see cref="LocalUnboundLevelDataBind">LocalUnboundLevelDataBind Event</see>. 
		/// </p>
		/// </remarks>
		/// 

		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_MaxDataBindDepth"), DefaultValue(-1)]
		public int MaxDataBindDepth
		{
			get
			{
				return this.rp.MaxDataBindDepth;
			}
			set
			{
				this.rp.MaxDataBindDepth = value;
			}
		}

		#endregion //MaxDataBindDepth

		#region TargetUrl

		/// <summary>
		/// Gets/Sets the target URL.
		/// </summary>
		/// <remarks>
		/// A string specifying the URL of the target resource to load when the navigator is clicked. 
		/// To prevent the navigator from applying the URL to the page that contains the navigator, 
		/// leave this property empty.
		/// <p></p>
		/// <p class="note">
		/// To open the navigator in a separate window, define the URL using the _blank target parameter in 
		/// this property. For more information about the _blank target parameter, see the 
		/// <see cref="TargetFrame">TargetFrame</see> property.
		/// </p>
		/// <p></p>
		/// <p class="note">
		/// This property can also be changed by the <see cref="MenuClientSideEvents.OnMouseUpClient"/> event.
		/// </p>
		/// </remarks>
		/// <seealso cref="TargetFrame">TargetFrame Property</seealso>

		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_TargetUrl"), Editor(typeof(System.Web.UI.Design.UrlEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string TargetUrl
		{
			get { return this.rp.TargetUrl; }
			set { this.rp.TargetUrl = value; }
		}

		#endregion //TargetUrl

		#region TargetFrame

		/// <summary>
		/// Gets/Sets the target frame.
		/// </summary>
		/// <remarks>
		/// A string defining the target frame to load the target URL into. This property is relevant only 
		/// if the <see cref="TargetUrl">TargetUrl</see> property is not null.
		/// <p></p>
		/// <p class="note">
		/// This property can also be changed by the <see cref="MenuClientSideEvents.OnMouseUpClient"/> event.
		/// </p>
		/// </remarks>
		/// <seealso cref="TargetUrl">TargetUrl Property</seealso>

		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_TargetFrame")]
		public string TargetFrame
		{
			get { return this.rp.TargetFrame; }
			set { this.rp.TargetFrame = value; }
		}

		#endregion //TargetFrame

		#region MergeStyles

		/// <summary>
		/// Gets/Sets the MergeStyles flag.
		/// </summary>
		/// <remarks>
		/// The default value is true; this property should be set to true if a client is 
		/// going to always receive version 4.0 of Internet Explorer or higher. 
		/// <p></p>
		/// <p class="note">
		/// Changing this property can affect the appearance of the page.
		/// </p>
		/// </remarks>

		[LocalizedCategory("LC_Styles"), LocalizedDescription("LD_MergeStyles"), DefaultValue(true)]
		public bool MergeStyles
		{
			get { return this.rp.MergeStyles; }
			set { this.rp.MergeStyles = value; }
		}

		#endregion //MergeStyles

		#region TopLevelItemImageUrl

		/// <summary>
		/// Gets/Sets the top level item image url.
		/// </summary>
		/// <remarks>
		/// <p class="body"> This property is used to identify the image file used when the <see cref="BorderCollapse">BorderCollapse</see>
		/// property is set to true.</p>
		/// <p></p>
		/// <p class="note">
		/// Setting this property to an invalid value does not cause an error but it prevents the images from being displayed.
		/// </p>
		/// </remarks>

		[LocalizedCategory("LC_Images"), LocalizedDescription("LD_TopLevelItemImageUrl"), Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string TopLevelItemImageUrl
		{
			get { return this.rp.RootNodeImageUrl; }
			set { this.rp.RootNodeImageUrl = value; }
		}

		#endregion //TopLevelItemImageUrl

		#region LeafItemImageUrl

		/// <summary>
		/// Gets/Sets the leaf item image url.
		/// </summary>
		/// <remarks>
		/// <p class="body"> This property is used to identify the image file used when the <see cref="BorderCollapse">BorderCollapse</see>
		/// property is set to true.</p>
		/// <p></p>
		/// <p class="note">
		/// Setting this property to an invalid value does not cause an error but it prevents the images from being displayed.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Images"), LocalizedDescription("LD_LeafItemImageUrl"), Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string LeafItemImageUrl
		{
			get { return this.rp.LeafNodeImageUrl; }
			set { this.rp.LeafNodeImageUrl = value; }
		}

		#endregion //LeafItemImageUrl

		#region ParentItemImageUrl

		/// <summary>
		/// Gets/Sets the parent item image url.
		/// </summary>
		/// <remarks>
		/// <p class="body"> This property is used to identify the image file used when the <see cref="BorderCollapse">BorderCollapse</see>
		/// property is set to true.</p>
		/// <p></p>
		/// <p class="note">
		/// Setting this property to an invalid value does not cause an error but it prevents the images from being displayed.
		/// </p>
		/// </remarks>

		[LocalizedCategory("LC_Images"), LocalizedDescription("LD_ParentItemImageUrl"), Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string ParentItemImageUrl
		{
			get { return this.rp.ParentNodeImageUrl; }
			set { this.rp.ParentNodeImageUrl = value; }
		}

		#endregion //ParentItemImageUrl

		#region TopLevelParentItemStyle

		/// <summary>
		/// Gets/Sets the top-level parent item style.
		/// </summary>
		/// <remarks>
		/// The top-level parent item style is applied to the navigator's top-level item if that 
		/// item has subitems.
		/// <p></p>
		/// <p class="note">
		/// Changing this property can affect the appearance of the page.
		/// </p>
		/// <p class="note">
		/// This property can also be changed by the <see cref="MenuClientSideEvents.OnBeforeExpandClient"/> event.
		/// </p>
		/// </remarks>

		[	
		 LocalizedCategory("LC_Styles"), 
		 LocalizedDescription("LD_TopLevelParentItemStyle"), 
		 Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v" + AssemblyVersion.Version + ", Version=" + AssemblyVersion.VersionWithPublicKey, typeof(System.Drawing.Design.UITypeEditor)),
		 PersistenceMode(PersistenceMode.InnerProperty), 
		 NotifyParentProperty(true),
		 TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))
		]
		public Infragistics.WebUI.Shared.Style TopLevelParentItemStyle
		{
			get
			{
				return this.rp.MenuProps.TopLevelParentItemStyle;
			}
		}

		#endregion //TopLevelParentItemStyle

		#region TopLevelLeafItemStyle

		/// <summary>
		/// Gets/Sets the top-level leaf item style.
		/// </summary>
		/// <remarks>
		/// The top-level leaf item style is applied to the navigator's top-level item if that 
		/// item has no subitems.
		/// <p></p>
		/// <p class="note">
		/// Changing this property can affect the appearance of the page.
		/// </p>
		/// <p class="note">
		/// This property can also be changed by the <see cref="MenuClientSideEvents.OnBeforeExpandClient"/> event.
		/// </p>
		/// </remarks>

		[	
		LocalizedCategory("LC_Styles"), 
		LocalizedDescription("LD_TopLevelLeafItemStyle"), 
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v" + AssemblyVersion.Version + ", Version=" + AssemblyVersion.VersionWithPublicKey, typeof(System.Drawing.Design.UITypeEditor)),
		PersistenceMode(PersistenceMode.InnerProperty), 
		NotifyParentProperty(true),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))
		]
		public Infragistics.WebUI.Shared.Style TopLevelLeafItemStyle
		{
			get
			{
				return this.rp.MenuProps.TopLevelLeafItemStyle;
			}
		}

		#endregion //TopLevelLeafItemStyle

		#region ParentItemStyle

		/// <summary>
		/// Gets/Sets the parent item's style.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// This property can also be changed by the <see cref="MenuClientSideEvents.OnBeforeExpandClient"/> event.
		/// </p>
		/// </remarks>

		[	
		LocalizedCategory("LC_Styles"), 
		LocalizedDescription("LD_ParentItemStyle"), 
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v" + AssemblyVersion.Version + ", Version=" + AssemblyVersion.VersionWithPublicKey, typeof(System.Drawing.Design.UITypeEditor)),
		PersistenceMode(PersistenceMode.InnerProperty), 
		NotifyParentProperty(true),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))
		]
		public Infragistics.WebUI.Shared.Style ParentItemStyle
		{
			get
			{
				return this.rp.MenuProps.ParentItemStyle;
			}
		}
		#endregion //ParentItemStyle

		#region LeafItemStyle

		/// <summary>
		/// Gets/Sets the leaf item's style.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// This property can also be changed by the <see cref="MenuClientSideEvents.OnBeforeExpandClient"/> event.
		/// </p>
		/// </remarks>

		[	
		LocalizedCategory("LC_Styles"), 
		LocalizedDescription("LD_LeafItemStyle"), 
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v" + AssemblyVersion.Version + ", Version=" + AssemblyVersion.VersionWithPublicKey, typeof(System.Drawing.Design.UITypeEditor)),
		PersistenceMode(PersistenceMode.InnerProperty), 
		NotifyParentProperty(true),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))
		]
		public Infragistics.WebUI.Shared.Style LeafItemStyle
		{
			get
			{
				return this.rp.MenuProps.LeafItemStyle;
			}
		}

		#endregion //LeafItemStyle

		#region TopSelectedStyle

		/// <summary>
		/// Gets/Sets the style used for the selected top-level item.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// This property can also be changed by the <see cref="MenuClientSideEvents.OnBeforeExpandClient"/> event.
		/// </p>
		/// </remarks>

		[	
		LocalizedCategory("LC_Styles"), 
		LocalizedDescription("LD_TopSelectedStyle"), 
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v" + AssemblyVersion.Version + ", Version=" + AssemblyVersion.VersionWithPublicKey, typeof(System.Drawing.Design.UITypeEditor)),
		PersistenceMode(PersistenceMode.InnerProperty), 
		NotifyParentProperty(true),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))
		]
		public Infragistics.WebUI.Shared.Style TopSelectedStyle
		{
			get
			{
				return this.rp.MenuProps.TopSelectedStyle;
			}
		}

		#endregion //TopSelectedStyle

		#region SeparatorStyle

		/// <summary>
		/// Gets/Sets the style used for separators in the UltraWebMenu.
		/// </summary>

		[	
			LocalizedCategory("LC_Styles"), 
			LocalizedDescription("LD_SeparatorStyle"), 
			Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v" + AssemblyVersion.Version + ", Version=" + AssemblyVersion.VersionWithPublicKey, typeof(System.Drawing.Design.UITypeEditor)),
			PersistenceMode(PersistenceMode.InnerProperty), 
			NotifyParentProperty(true),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))
		]
		public Infragistics.WebUI.Shared.Style SeparatorStyle
		{
			get
			{
				return this.rp.MenuProps.SeparatorStyle;
			}
		}
		#endregion //SeparatorStyle

		#region DisabledStyle

		/// <summary>
		/// Gets/Sets an expandable style object.
		/// </summary>
		/// <remarks>
		/// Style is applied to any item that is disabled.
		/// <p></p>
		/// <p class="note">
		/// This property can also be changed by the <see cref="MenuClientSideEvents.OnBeforeExpandClient"/> event.
		///	</p>
		/// </remarks>

		[	LocalizedCategory("LC_Styles"), 
		 LocalizedDescription("LD_DisabledStyle"),
		 Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v" + AssemblyVersion.Version + ", Version=" + AssemblyVersion.VersionWithPublicKey, typeof(UITypeEditor)),
		 PersistenceMode(PersistenceMode.InnerProperty),
		 NotifyParentProperty(true),
		 TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public Infragistics.WebUI.Shared.Style DisabledStyle
		{
			get
			{
				return this.rp.MenuProps.DisabledStyle;
			}
		}

		#endregion //DisabledStyle

		#region IslandStyle

		/// <summary>
		/// Gets/Sets an island style object.
		/// </summary>
		/// <remarks>		
		/// This property is only used if <see cref="Infragistics.WebUI.UltraWebNavigator.WebMenuStyle.XP">WebMenuStyle.XP</see> is set to XP.
		/// <p class="note">
		/// This property can also be changed by the <see cref="MenuClientSideEvents.OnBeforeExpandClient"/> event.
		/// </p>
		/// </remarks>

		[	LocalizedCategory("LC_Styles"), 
		 LocalizedDescription("LD_IslandStyle"),
		 Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v" + AssemblyVersion.Version + ", Version=" + AssemblyVersion.VersionWithPublicKey, typeof(UITypeEditor)),
		 PersistenceMode(PersistenceMode.InnerProperty),
		 NotifyParentProperty(true),
		 TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public Infragistics.WebUI.Shared.Style IslandStyle
		{
			get
			{
				return this.rp.MenuProps.IslandStyle;
			}
		}
		#endregion //IslandStyle

		#region ItemStyle

		/// <summary>
		/// Gets/Sets an item style object.
		/// </summary>
		/// <remarks>
		/// This defines the item's style.
		/// <p class="note">
		/// This property can also be changed by the <see cref="MenuClientSideEvents.OnBeforeExpandClient"/> event.
		/// </p>
		/// </remarks>

		[	LocalizedCategory("LC_Styles"), 
		 LocalizedDescription("LD_ItemStyle"), 
		 Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v" + AssemblyVersion.Version + ", Version=" + AssemblyVersion.VersionWithPublicKey, typeof(UITypeEditor)),
		 PersistenceMode(PersistenceMode.InnerProperty),
		 NotifyParentProperty(true),
		 TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public Infragistics.WebUI.Shared.Style ItemStyle
		{
			get
			{
				return this.rp.MenuProps.ItemStyle;
			}
		}

		#endregion //ItemStyle

		#region HoverItemStyle

		/// <summary>
		/// Gets/Sets the style used for the hover item state.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// Changing this property can affect the appearance of the page.
		/// </p>
		/// <p class="note">
		/// This property can also be changed by the <see cref="MenuClientSideEvents.OnBeforeExpandClient"/> event.
		/// </p>
		/// </remarks>

		[	LocalizedCategory("LC_Styles"), 
		 LocalizedDescription("LD_HoverItemStyle"),  
		 Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v" + AssemblyVersion.Version + ", Version=" + AssemblyVersion.VersionWithPublicKey, typeof(UITypeEditor)),
		 PersistenceMode(PersistenceMode.InnerProperty),
		 NotifyParentProperty(true),
		 TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public Infragistics.WebUI.Shared.Style HoverItemStyle
		{
			get
			{
				return this.rp.MenuProps.HoverItemStyle;
			}
		}

		/// <summary>
		/// The ShouldSerialize methods keep empty styles and empty collections out of the persisted
		/// markup.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeHoverItemStyle()
		{
			return (!this.HoverItemStyle.IsEmpty());
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeItemStyle()
		{
			return (!this.ItemStyle.IsEmpty());
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeIslandStyle()
		{
			return (!this.IslandStyle.IsEmpty());
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeDisabledStyle()
		{
			return (!this.DisabledStyle.IsEmpty());
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeSeparatorStyle()
		{
			return (!this.SeparatorStyle.IsEmpty());
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeTopSelectedStyle()
		{
			return (!this.TopSelectedStyle.IsEmpty());
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeItems()
		{
			return (this.Items.Count > 0);
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeLevels()
		{
			return (this.Levels.Count > 0);
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeTopLevelParentItemStyle()
		{
			return (!this.TopLevelParentItemStyle.IsEmpty());
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeTopLevelLeafItemStyle()
		{
			return (!this.TopLevelLeafItemStyle.IsEmpty());
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeParentItemStyle()
		{
			return (!this.ParentItemStyle.IsEmpty());
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeLeafItemStyle()
		{
			return (!this.LeafItemStyle.IsEmpty());
		}
		#endregion //HoverItemStyle

		#region HideDropDowns

		/// <summary>
		/// Gets/Sets the hide drop downs flag.
		/// </summary>
		/// <remarks>
		/// This flag controls whether or not to not to display parent nodes in the navigator. In other words, setting 
		/// this property to <b>true</b> hides the parent nodes in the navigator. 
		/// This feature is used primarily for publishers that generate content dynamically from a database and who 
		/// need less expensive rollover calculations for their parent nodes.
		/// </remarks>

		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_HideDropDowns"), DefaultValue(true)]
		public bool HideDropDowns
		{
			get
			{
				return this.rp.MenuProps.hideDropDowns;
			}
			set
			{
				this.rp.MenuProps.hideDropDowns = value;
			}
		}

		#endregion //HideDropDowns

		#region LeftHandDisplay

		/// <summary>
		/// Gets/Sets a LeftHandDisplay flag.
		/// </summary>
		/// <remarks>
		/// This flag controls whether or not to not to display whether or not to renderer the 
		/// parent item children to the left of the parent item instead of underneath it.		
		/// </remarks>

		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_LeftHandDisplay"), DefaultValue(false)]
		public bool LeftHandDisplay
		{
			get
			{
				return this.rp.MenuProps.leftHandDisplay;
			}
			set
			{
				this.rp.MenuProps.leftHandDisplay = value;
			}
		}

		#endregion //LeftHandDisplay

		#region BorderCollapse

		/// <summary>
		/// Gets/Sets the border collapse flag.
		/// </summary>
		/// <remarks>Specifies whether or not to draw the separators between menu items.</remarks>

		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_BorderCollapse"), DefaultValue(false)]
		public bool BorderCollapse
		{
			get
			{
				return this.rp.MenuProps.borderCollapse;
			}
			set
			{
				this.rp.MenuProps.borderCollapse = value;
			}
		}

		#endregion //BorderCollapse

		#region XPSpacerImage

		/// <summary>
		/// Gets/Sets the image file used for the top-left pixel for the XP menu style.
		/// </summary>
		/// <remarks>
		/// <p class="body"> This property specifies the new XP style for the first pixel. The old version
		/// of the rendering of the top-left pixel of a top-level menu item is shown below:
		/// </p>
		/// <p class="body">
		/// <img src="http://localhost/infragisticsWebUI/Resources/Images/UltraWebMenu/XPPixel.gif"/>
		/// </p>
		/// </remarks>

		[LocalizedCategory("LC_Images"), LocalizedDescription("LD_XPSpacerImage"), DefaultValue("ig_menuXPSpacer1.gif")]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		public string XPSpacerImage
		{
			get
			{
				return this.rp.MenuProps.XpSpacerImage;
			}
			set
			{
				this.rp.MenuProps.XpSpacerImage = value;
			}
		}
		#endregion //XPSpacerImage

		#region XPSpacerWidth

		/// <summary>
		/// Gets/Sets the width of the XP spacer.
		/// </summary>
		/// <remarks>This value is used if <see cref="Infragistics.WebUI.UltraWebNavigator.WebMenuStyle.XP">WebMenuStyle.XP</see> is set to XP.
		/// This property sets the spacing between the top level and first level menu items
		/// only when a top level menu item becomes selected.
		/// </remarks>

		[LocalizedCategory("LC_Images"), LocalizedDescription("LD_XPSpacerWidth"), DefaultValue(typeof(Unit), "25px")]
		public Unit XPSpacerWidth
		{
			get
			{
				return this.rp.MenuProps.XpSpacerWidth;
			}
			set
			{
				this.rp.MenuProps.XpSpacerWidth = value;
			}
		}

		#endregion //XPSpacerWidth
		#region CompactRendering

		/// <summary>
		/// Gets/Sets the compact rendering flag.
		/// </summary>
		/// <remarks>
		/// The CompactRendering property controls the JavaScript and HTML code the UltraWebNavigator generates 
		/// when rendering to target browsers font 4.0 and higher. If this property is set to true 
		/// (the default value), the UltraWebNavigator generates compact code that results in faster rendering and 
		/// less bandwidth utilization. However, this type of compact code can take longer to generate on the server 
		/// side -- a trade-off that may not be acceptable if performance is not a top priority.
		/// <p class="body">
		/// If you set this property to false, the Menu produces less compact JavaScript 
		/// and HTML code, which is actually what was produced in the 2.0 version of Infragistics controls. 
		/// Using this value results in faster performance on the server side but slightly slower rendering time and 
		/// bandwidth usage by users. 
		/// </p>
		/// <p class="body">
		/// Because rendering compact code could break JavaScript recognition in some cases, set 
		/// this property to false if you are adding any custom JavaScript that 
		/// supports either the Menu or the page where the Menu resides. 
		/// </p>
		/// <p class="body">
		/// For example, if you have custom client events that you want to connect to the Menu, 
		/// set this property to False to ensure that your client events will work with the Menu.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_CompactRendering")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool CompactRendering
		{
			get
			{
				return this.rp.CompactRendering;
			}
			set
			{
				this.rp.CompactRendering = value;
			}
		}
		#endregion //CompactRendering

		#region ExpandEffects

		/// <summary>
		/// Gets/Sets the visual effect to box effect while expanding and collapsing.
		/// </summary>
		/// <example>
		/// Setting this property has no direct effect, it must be used in conjunction with the <see cref="Infragistics.WebUI.UltraWebNavigator.WebMenuStyle.XP">WebMenuStyle.XP</see>
		/// value of the <see cref="WebMenuStyle">WebMenuStyle</see> property.
		/// </example> 

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ExpandEffects")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[LocalizedCategory("LC_Behavior")]
		public ExpandEffects ExpandEffects
		{
			get
			{
				return this.rp.ExpandEffects;
			}
			set
			{
				this.rp.ExpandEffects = value;
			}
		}

		#endregion //ExpandEffects

		#region CheckBoxes

		/// <summary>
		/// Gets/Sets the flag indicating whether or not to draw checkboxes with the items.
		/// </summary>
		[LocalizedDescription("LD_CheckBoxes"), 
		LocalizedCategory("LC_Behavior"),
		 DefaultValue(false)]
		public bool CheckBoxes
		{
			get
			{
				return this.rp.CheckBoxes;
			}
			set
			{
				this.rp.CheckBoxes = value;
			}
		}
		#endregion //CheckBoxes

		#region WebMenuStyle

		/// <summary>
		/// Gets/Sets the WebMenuStyle for this control; One of WebXP, WebStandard.
		/// </summary>
		[LocalizedDescription("LD_WebMenuStyle"), LocalizedCategory("LC_Behavior"), DefaultValue(Infragistics.WebUI.UltraWebNavigator.WebMenuStyle.WebStandard)]
		public Infragistics.WebUI.UltraWebNavigator.WebMenuStyle WebMenuStyle
		{
			get
			{
				return this.rp.MenuProps.WebMenuStyle;
			}
			set
			{
				this.rp.MenuProps.WebMenuStyle = value;
			}

		}
		#endregion //WebMenuStyle

		#region TopAligment

		/// <summary>
		/// Gets/Sets the TopAligment for the menu.
		/// </summary>
		/// <remarks>
		/// This property specifies the horizontally aligment of the menu items for a horizontal menu . This property is 
		/// ignored for all other types of menus. 
		/// </remarks>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_TopAligment"), DefaultValue(Infragistics.WebUI.UltraWebNavigator.TextAlignment.Left)]
		public Infragistics.WebUI.UltraWebNavigator.TextAlignment TopAligment
		{
			get
			{
				return this.rp.TopAlignment;
			}
			set 
			{
				this.rp.TopAlignment = value;
			}

		}
		#endregion //TopAligment

		#region CheckedImage

		/// <summary>
		/// Gets/Sets the checked image to be displayed with a item that is checked. 
		/// </summary>
		/// <remarks>
		/// This property is ignored if the <see cref="CheckBoxes">CheckBoxes</see> property is false.
		/// </remarks>

		[LocalizedCategory("LC_Images"), LocalizedDescription("LD_CheckedImage"), DefaultValue(""), Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		public string CheckedImage
		{
			get
			{
				return this.rp.CheckedImage;
			}
			set 
			{
				this.rp.CheckedImage = value;
			}

		}
		#endregion //CheckedImage

		#region ItemPaddingTop

		/// <summary>
		/// Gets/Sets the padding and spacing for the menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// These properties control the top spacing and padding for the Ultra Menu.
		/// </p>
		/// <p class="body">
		/// In rendering the menu, the padding values are used before the spacing
		/// values. The padding values will not affect the width or height for the 
		/// parent menu items, only the children items. Also, for horizontal menus, top padding 
		/// will not have an effect on the size of the parent items. For vertical menus,
		/// left padding will not have an effect on the size of the parent items.
		/// Neither will the use of these properties have any effect
		/// on the entries in the ItemStyle.Font and can be used to space items 
		/// in child menus.
		/// </p>
		/// <p class="body">
		/// These properties can not exists simultaneous with the 
		/// <a href="pgUltraWebMenu_PaddingAndSpacingSubMenus.html">ItemPaddingSubMenus</a> and 
		/// <a href="pgUltraWebMenu_PaddingAndSpacingSubMenus.html">ItemSpacingSubMenus</a>
		/// properties. By default, all of the padding and spacing properties exist and are set 
		/// to 2 pixel padding for top, bottom, left and right spacing and 0 pixel padding
		/// for the top, bottom, left and right.
		/// </p>
		/// </remarks>
		/// 
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraWebMenu_P_ItemPaddingTop"), DefaultValue(2)]
		public int ItemPaddingTop
		{
			get
			{
				return this.rp.ItemPaddingTop;
			}
			set
			{
				this.rp.ItemPaddingTop = value;
			}
		}
		#endregion

		#region ItemSpacingTop

		/// <summary>
		/// Gets/Sets the padding and spacing for the menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// These properties control the top spacing and padding for the Ultra Menu.
		/// </p>
		/// <p class="body">
		/// In rendering the menu, the padding values are used before the spacing
		/// values. The padding values will not affect the width or height for the 
		/// parent menu items, only the children items. Also, for horizontal menus, top padding 
		/// will not have an effect on the size of the parent items. For vertical menus,
		/// left padding will not have an effect on the size of the parent items.
		/// Neither will the use of these properties have any effect
		/// on the entries in the ItemStyle.Font and can be used to space items 
		/// in child menus.
		/// </p>
		/// <p class="body">
		/// These properties can not exists simultaneous with the 
		/// <a href="pgUltraWebMenu_PaddingAndSpacingSubMenus.html">ItemPaddingSubMenus</a> and 
		/// <a href="pgUltraWebMenu_PaddingAndSpacingSubMenus.html">ItemSpacingSubMenus</a>
		/// properties. By default, all of the padding and spacing properties exist and are set 
		/// to 2 pixel padding for top, bottom, left and right spacing and 0 pixel padding
		/// for the top, bottom, left and right.
		/// </p>
		/// </remarks>
		/// 
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraWebMenu_P_ItemSpacingTop"), DefaultValue(1)]
		public int ItemSpacingTop
		{
			get
			{
				return this.rp.ItemSpacingTop;
			}
			set
			{
				this.rp.ItemSpacingTop = value;
			}
		}
		#endregion

		#region ItemPaddingSubMenus

		/// <summary>
		/// Gets/Sets the padding and spacing for the submenus of the web menu that exist
		/// with the main menu padding and spacing properties.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// These properties control the top spacing and padding for the Ultra Menu.
		/// </p>
		/// <p class="body">
		/// In rendering the menu, the padding values are used before the spacing
		/// values. The padding values will not affect the width or height for the 
		/// parent menu items, only the children items. Also, for horizontal menus, top padding 
		/// will not have an effect on the size of the parent items. For vertical menus,
		/// left padding will not have an effect on the size of the parent items.
		/// Neither will the use of these properties have any effect
		/// on the entries in the ItemStyle.Font and can be used to space items 
		/// in child menus.
		/// </p>
		/// <p class="body">
		/// These properties can not exists simultaneous with the 
		/// <a href="pgUltraWebMenu_PaddingAndSpacingSubMenus.html">ItemPaddingSubMenus</a> and 
		/// <a href="pgUltraWebMenu_PaddingAndSpacingSubMenus.html">ItemSpacingSubMenus</a>
		/// properties. By default, all of the padding and spacing properties exist and are set 
		/// to 2 pixel padding for top, bottom, left and right spacing and 0 pixel padding
		/// for the top, bottom, left and right.
		/// </p>
		/// </remarks>
		/// 
		[DefaultValue(2), LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraWebMenu_P_ItemPaddingSubMenus")]
		public int ItemPaddingSubMenus 
		{
			get
			{
				return this.rp.ItemPaddingSubMenus;
			}
			set 
			{
				this.rp.ItemPaddingSubMenus = value;
			}
		}
		#endregion

		#region ItemSpacingSubMenus

		/// <summary>
		/// Gets/Sets the padding and spacing for the submenus of the web menu that exist
		/// with the main menu padding and spacing properties.
		/// </summary>
		/// <remarks>
		/// These properties can not exists simultaneous with the 
		/// <see cref="Infragistics.WebUI.UltraWebNavigator.UltraWebMenu.ItemPaddingSubMenus"/> and 
		/// <see cref="Infragistics.WebUI.UltraWebNavigator.UltraWebMenu.ItemSpacingSubMenus"/>
		/// properties. By default, all of the padding and spacing properties exist and are set 
		/// to 2 pixel padding for top, bottom, left and right spacing and 0 pixel padding
		/// for the top, bottom, left and right.
		/// </remarks>
		/// 
		[DefaultValue(0), LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraWebMenu_P_ItemSpacingSubMenus")]
		public int ItemSpacingSubMenus 
		{
			get
			{
				return this.rp.ItemSpacingSubMenus;
			}
			set 
			{
				this.rp.ItemSpacingSubMenus = value;
			}
		}
		#endregion

		#region UncheckedImage

		/// <summary>
		/// Gets/Sets the un-checked image to be displayed with a item that is not checked. 
		/// </summary>
		/// <remarks>
		/// This property is ignored if the CheckBoxes property is false.
		/// </remarks>

		[LocalizedCategory("LC_Images"), DefaultValue(""), Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		public string UncheckedImage
		{
			get
			{
				return this.rp.UncheckedImage;
			}
			set 
			{
				this.rp.UncheckedImage = value;
			}

		}
		#endregion //UncheckedImage

		#region DisabledClass

		/// <summary>
		/// Gets/Sets the class name applied to any items that are disabled.
		/// </summary>
		/// <remarks>
		/// This property returns an empty string if a class has not been applied.
		/// </remarks>

		[DefaultValue(""), LocalizedDescription("LD_UltraWebMenu_P_DisabledClass"), LocalizedCategory("LC_CSS Classes"),
		Editor( typeof( Infragistics.WebUI.UltraWebNavigator.ClassUIEditor ), typeof( System.Drawing.Design.UITypeEditor ) )
		, EditorBrowsable( EditorBrowsableState.Never )
		, Browsable( false )
		]
		public string DisabledClass
		{
			get
			{
				return this.rp.DisabledClass;
			}
			set 
			{
				this.rp.DisabledClass = value;
			}

		}
		#endregion //DisabledClass

		#region TopSelectedClass

		/// <summary>
		/// Returns the name of the class applied to the selected top-level item.
		/// </summary>
		/// <remarks>
		/// This property returns an empty string if a class has not been applied.
		/// </remarks>

		[LocalizedDescription("LD_UltraWebMenu_P_TopSelectedClass"), LocalizedCategory("LC_CSS Classes"),
		Editor( typeof( Infragistics.WebUI.UltraWebNavigator.ClassUIEditor ), typeof( System.Drawing.Design.UITypeEditor ) )
		, EditorBrowsable( EditorBrowsableState.Never )
		, Browsable( false )
		]
		public string TopSelectedClass
		{
			get
			{
				return this.rp.MenuProps.topSelectedClass;
			}
			set 
			{
				this.rp.MenuProps.topSelectedClass = value;
			}
        
		}
		#endregion //TopSelectedClass

		#region MenuClientSideEvents

		/// <summary>
		/// Used to associate a client-side event with an event handler script block.
		/// </summary>
		/// <remarks>        
		/// <p class="body">
		/// The Ultra Menu Component has the following client side events:</p>
		/// <ul><li><see cref="MenuClientSideEvents.OnBeforeExpandClient"/></li>
		/// <li><see cref="MenuClientSideEvents.OnMouseOverClient"/></li>
		/// <li><see cref="MenuClientSideEvents.OnMouseOutClient"/></li>
		/// <li><see cref="MenuClientSideEvents.OnMouseUpClient"/></li></ul>
		/// </remarks>
		/// <seealso cref="MenuClientSideEvents"/>
		/// <seealso cref="ClientSideEvent"/>

		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), LocalizedDescription("LD_UltraWebMenu_P_MenuClientSideEvents"), LocalizedCategory("LC_Behavior"), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public MenuClientSideEvents MenuClientSideEvents
		{
			get{return this.rp.MenuClientSideEvents;}
			set{this.rp.MenuClientSideEvents = value;}
		}

		#endregion //MenuClientSideEvents

		#region WebMenuTarget
		
		/// <summary>
		/// Gets/Sets the type of menu.
		/// </summary>
		/// <remarks>
		/// Valid menu types are: <br/>
		/// <ul>
		/// <li>HorizontalMenu</li>
		/// <li>VerticalMenu</li>
		/// </ul>
		/// </remarks>
		[DefaultValue(typeof(WebMenuTarget), "HorizontalMenu"), LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraWebMenu_P_WebMenuTarget")]
		public WebMenuTarget WebMenuTarget
		{
			get
			{
				// Any ComponentTarget other than the three menu kinds reads back as
				// HorizontalMenu.
				if ( this.rp.ProjectProps.ComponentTarget == Infragistics.WebUI.UltraWebNavigator.ComponentTarget.HorizontalMenu )
					return Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.HorizontalMenu;
				if ( this.rp.ProjectProps.ComponentTarget == Infragistics.WebUI.UltraWebNavigator.ComponentTarget.VerticalMenu )
					return Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.VerticalMenu;
				if ( this.rp.ProjectProps.ComponentTarget == Infragistics.WebUI.UltraWebNavigator.ComponentTarget.PopupMenu )
					return Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.PopupMenu;

				return Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.HorizontalMenu;
			}
			set
			{
				// A value that is not one of the three menu kinds leaves the current target
				// unchanged.
				if ( value == WebMenuTarget.HorizontalMenu )
					this.rp.ProjectProps.ComponentTarget = Infragistics.WebUI.UltraWebNavigator.ComponentTarget.HorizontalMenu;

				if( value == Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.VerticalMenu )
					this.rp.ProjectProps.ComponentTarget = Infragistics.WebUI.UltraWebNavigator.ComponentTarget.VerticalMenu;

				if( value == Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.PopupMenu )
					this.rp.ProjectProps.ComponentTarget = Infragistics.WebUI.UltraWebNavigator.ComponentTarget.PopupMenu;
			}
		}

		#endregion WebMenuTarget

		#region Items
		/// <summary>
		/// The collection of Item objects that define all the items in the menu. 
		/// </summary>
		[Browsable(false), LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraWebMenu_P_Items"), PersistenceMode(PersistenceMode.InnerProperty)]
		public Infragistics.WebUI.UltraWebNavigator.Items Items
		{
			get
			{
				return rp.Items;
			}
		}

        #endregion //Items

        #region Levels

        /// <summary>
        /// The collection of Levels that belong to this navigator.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
        public Infragistics.WebUI.UltraWebNavigator.Levels Levels
        {
            get
            {
                return rp.Levels;
            }
        }

        #endregion //Levels

        #region Cursor
        /// <summary>
        /// Gets/Sets the shape of the mouse cursor when it is positioned over an item in the Menu.
        /// </summary>
        [LocalizedCategory("LC_Appearance"),LocalizedDescription("LD_UltraWebTree_P_Cursor")]
        [DefaultValue(Cursors.Default)]
        public Cursors Cursor
        {
            get
            {
                return this.cursor;
            }
            set
            {
                this.cursor = value;
            }
        }
        #endregion //Cursor

        #region RenderAnchors

        /// <summary>
        /// Gets/Sets a value that indicates whether or not anchors are rendered at each level of items.
        /// </summary>
        [LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraWebMenu_P_RenderAnchors"), DefaultValue(false)]
        public bool RenderAnchors
        {
            get
            {
                return this.rp.RenderAnchors;
            }
            set
            {
                this.rp.RenderAnchors = value;
            }
        }

        #endregion //RenderAnchors

		#region Padding

		/// <summary>
		/// Returns the padding
		/// </summary>
		[LocalizedDescription("LD_UltraWebMenu_P_Padding"), LocalizedCategory("LC_Appearance"), DefaultValue(null)]
		public Infragistics.WebUI.Shared.Padding Padding
		{
			get
			{
				return this.rp.Style.Padding;
			}
		}

		#endregion

		#region Margin

		/// <summary>
		/// Returns the margin
		/// </summary>
		[LocalizedDescription("LD_UltraWebMenu_P_Margin"), LocalizedCategory("LC_Appearance"),DefaultValue(null)]
		public Infragistics.WebUI.Shared.Margin Margin
		{
			get
			{
				return this.rp.Style.Margin;
			}
		}

        #endregion //Margin

		#region SubMenuImage

		/// <summary>
		/// Gets/Sets the image to be displayed next to each parent item in the UltraWebMenu.
		/// </summary>
		[LocalizedCategory("LC_Images"), LocalizedDescription("LD_SubMenuImage"), Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		public string SubMenuImage
		{
			get
			{
				return this.rp.SubMenuImage;
			}
			set 
			{
				this.rp.SubMenuImage = value;
			}

		}

		#endregion //SubMenuImage

		#region ScrollImageTop
		/// <summary>
		/// Gets/Sets the image used for scrolling a submenu up.
		/// </summary>
		[DefaultValue(""), LocalizedDescription("LD_ScrollImageTop"), LocalizedCategory("LC_Images"), Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		public string ScrollImageTop
		{
			get
			{
				return this.rp.ScrollImageTop;
			}
			set 
			{
				this.rp.ScrollImageTop = value;
			}
		}
		#endregion //ScrollImageTop

		#region ScrollImageBottom
	   
		/// <summary>
		/// Gets/Sets the image used for scrolling a submenu down.
		/// </summary>
		[DefaultValue(""), LocalizedDescription("LD_ScrollImageBottom"), LocalizedCategory("LC_Images"), Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		public string ScrollImageBottom
		{
			get
			{
				return this.rp.ScrollImageBottom;
			}
			set 
			{
				this.rp.ScrollImageBottom = value;
			}

		}
		#endregion //ScrollImageBottom

		#region ScrollImageTopDisabled
		/// <summary>
		/// Gets/Sets the image used for the disabled scroll-up state.
		/// </summary>
		[DefaultValue(""), LocalizedDescription("LD_ScrollImageTopDisabled"), LocalizedCategory("LC_Images"), Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		public string ScrollImageTopDisabled
		{
			get
			{
				return this.rp.ScrollImageTopDisabled;
			}
			set 
			{
				this.rp.ScrollImageTopDisabled = value;
			}

		}
		#endregion //ScrollImageTopDisabled

		#region ScrollImageBottomDisabled
		/// <summary>
		/// Gets/Sets the image used for the disabled scroll-down state.
		/// </summary>
		[DefaultValue(""), LocalizedDescription("LD_ScrollImageBottomDisabled"), LocalizedCategory("LC_Images"), Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		public string ScrollImageBottomDisabled
		{
			get
			{
				return this.rp.ScrollImageBottomDisabled;
			}
			set 
			{
				this.rp.ScrollImageBottomDisabled = value;
			}
		}
		#endregion //ScrollImageBottomDisabled

		#region ImageDirectory

		/// <summary>
		/// Gets/Sets the directory used for image files. 
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// Changing this property can affect the appearance of the page.
		/// </p>
		/// </remarks>

		[DefaultValue("/ig_common/images/"), LocalizedCategory("LC_Images"), LocalizedDescription("LD_ImageDirectory") ]
		public string ImageDirectory
		{
			get
			{
				return this.rp.ImageDirectory;
			}
			set 
			{
				this.rp.ImageDirectory = value;
			}

		}
		#endregion //ImageDirectory

		#region BackImageUrl

		/// <summary>
		/// Gets/Sets the background image URL.
		/// </summary>
		/// The background image URL is only rendered if the <see cref="BorderCollapse"/> property is set to true.
		/// <p></p>
		/// Setting this property to an invalid value does not cause an error but it prevents the images from being displayed.
		[LocalizedCategory("LC_Images"), DefaultValue(""), LocalizedDescription("LD_BackImageUrl"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		public string BackImageUrl
		{
			get
			{
				return this.rp.Style.BackgroundImage;
			}
			set 
			{
				this.rp.Style.BackgroundImage = value;
			}

		}

		#endregion //BackImageUrl

		#region DefaultItemClass

		/// <summary>
		/// Specifies the class that is applied to all items in the navigator that do not have an explicitly set class. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )
		, Browsable( false )
		, DefaultValue("")
		, Editor(typeof(Infragistics.WebUI.UltraWebNavigator.ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		public string DefaultItemClass
		{
			get
			{
				return this.rp.DefaultItemClass;
			}
			set 
			{
				this.rp.DefaultItemClass = value;
			}

		}
		#endregion //DefaultItemClass

		#region DefaultImage

		/// <summary>
		/// Gets/Sets the image to be used for a node if the node does not have its own image set directly or through a ControlProperties object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This image is used for leaf items and is rendered to the right of the parent item if the 
		/// item has no image and no subitems.
		/// </p>
		/// </remarks>

		[DefaultValue(""), 
			LocalizedCategory("LC_Images"), 
			LocalizedDescription("LD_DefaultImage"), 
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), 
			typeof(System.Drawing.Design.UITypeEditor))]
		public string DefaultImage
		{
			get
			{
				return this.rp.DefaultImage;
			}
			set 
			{
				this.rp.DefaultImage = value;
			}

		}		
			
		#endregion //DefaultImage		

		#region CssClass

		/// <summary>
		/// Gets/Sets the name of a CSS class to associate with the UltraWebMenu.
		/// </summary>
		/// <remarks>
		/// This property returns an empty string if a class has not been applied to the <see cref="UltraWebMenu">UltraWebMenu</see>.
		/// </remarks>
		
		[DefaultValue(""), 
			LocalizedCategory("LC_CSS Classes"),
			Editor( typeof( ClassUIEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string CssClass
		{
			get
			{
				return this.rp.CssClass;
			}
			set 
			{
				this.rp.CssClass = value;
			}
		}

		#endregion //CssClass
	
		#region HoverClass

		/// <summary>
		/// Gets/Sets the name of an item's CSS class to apply when the mouse moves over an item.
		/// </summary>
		/// <remarks>
		/// This property returns an empty string if a class has not been applied.
		/// </remarks>

		[EditorBrowsable( EditorBrowsableState.Never )
		, Browsable( false )
		, DefaultValue("")    
		,LocalizedCategory("LC_CSS Classes"), Editor(typeof(ClassUIEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string HoverClass
		{
			get
			{
				return this.rp.HoverClass;
			}
			set 
			{
				this.rp.HoverClass = value;
			}
		}

		#endregion //HoverClass

		#region SeparatorClass

		/// <summary>
		/// Gets/Sets the name of the separator's class.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false ), DefaultValue(""),LocalizedCategory("LC_CSS Classes"), Editor(typeof(ClassUIEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string SeparatorClass
		{
			get
			{
				return this.rp.SeparatorClass;
			}
			set 
			{
				this.rp.SeparatorClass = value;
			}
		}

		#endregion //SeparatorClass

		#region DefaultIslandClass

		/// <summary>
		/// Gets/Sets the name of a default class that will be applied to menus resulting
		/// from the XP menu feature which contain items which do not have their 
		/// own class resulting from the ExpandEffects property.
		/// </summary>

		[EditorBrowsable( EditorBrowsableState.Never )
		, Browsable( false )
		, DefaultValue("")    
		,NotifyParentProperty(true)
		,LocalizedCategory("LC_CSS Classes"), Editor(typeof(ClassUIEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string DefaultIslandClass
		{
			get
			{
				return this.rp.DefaultIslandClass;
			}
			set 
			{
				this.rp.DefaultIslandClass = value;
			}

		}
		#endregion //DefaultIslandClass

		#region Styles

		/// <summary>
		/// Gets the collection of Style objects that represent the styles that are available for dynamic access and the 
		/// affecting the appearance of the navigator.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(""),LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraWebMenu_P_Styles")]
		public Styles Styles
		{
			get
			{
				return this.rp.styles;
			}
		}

        #endregion //Styles
		#region FileUrl

		/// <summary>
		/// Gets/Sets the file URL of an xml file from which to bind data.
		/// </summary>
		/// <remarks>
		/// The binding occurrs when the control is data bound.
		/// </remarks>

		[LocalizedDescription("LD_UltraWebMenu_M_FileUrl"),LocalizedCategory("LC_Data"), Editor(typeof(System.Web.UI.Design.UrlEditor),typeof(System.Drawing.Design.UITypeEditor)), Browsable(true)]
		public string FileUrl
		{
			get{return this.fileUrl;}
			set
			{
				// Surrounding whitespace is trimmed, so a URL made only of spaces becomes empty
				// and DataBind skips the file.
				this.fileUrl = value;
				if ( this.fileUrl != null )
					this.fileUrl = this.fileUrl.Trim();
			}
		}

		#endregion //FileUrl

		#region FileFlags

		/// <summary>
		/// Used to get/set the file flags which control binding of data and styles to the navigator.
		/// </summary>
		/// <remarks>FileUrl is the name of (or could contain) an xml file which contains data and styles for the
		/// navigator. This property determines if the data and if the styles should be bound to the navigator.
		/// </remarks>
		/// <value>
		/// <b>FileFlags Enumeration</b>
		/// <table border="1" cellPadding="4" cellSpacing="2" bordercolorlight="#c0c0c0"
		/// bordercolordark="#ffffff" width="96%" bgcolor="#ffffff">
		///	<thead>
		///		<tr bordercolor="#006633" bgcolor="#006633">
		///			<td><font face="Verdana, Arial, Helvetica, sans-serif" color="#ffffff" size="2">
		///				<strong>Member</strong></font></td>
		///			<td><font face="Verdana, Arial, Helvetica, sans-serif" color="#ffffff" size="2">
		///				<strong>Description</strong></font></td>
		///		</tr>
		///	</thead>
		///	<tr>
		///		<td><font face="Verdana, Arial, Helvetica, sans-serif" size="2">ItemsOnly</font></td>
		///		<td><font face="Verdana, Arial, Helvetica, sans-serif" size="2">By setting this property to ItemsOnly, 
		///		only the nodes of the xml file will be imported into the UltraWebNavigator.</font></td>
		///	</tr>
		///	<tr>
		///		<td><font face="Verdana, Arial, Helvetica, sans-serif" size="2">StylesOnly</font></td>
		///		<td><font face="Verdana, Arial, Helvetica, sans-serif" size="2">By setting this property to StylesOnly, 
		///		only the styles of the xml file will be imported into the UltraWebNavigator.</font></td>
		///	</tr>
		///	<tr>
		///		<td><font face="Verdana, Arial, Helvetica, sans-serif" size="2">StylesAndItems</font></td>
		///		<td><font face="Verdana, Arial, Helvetica, sans-serif" size="2">By setting this value to StylesAndItems,
		///		both the styles and the nodes will be imported from the xml file</font></td>
		///	</tr>
		///	</table>
		/// 
		///	<p>
		///	<b>Settable Values:</b>  All<br/>
		///	</p>
		/// <p>
		/// <b>To See Example:</b>  File URL - To set the xml file, set the File URL property.
		/// </p>
		/// </value>

		[LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraWebMenu_P_FileFlags"), DefaultValue(FileFlags.StylesAndItems)]
		public FileFlags FileFlags
		{
			get
			{ 
				return this.fileFlags;
			}
			set	
			{ 
				this.fileFlags = value;
			}
		}

		#endregion //FileFlags

		#region XSLFile

		/// <summary>
		/// Gets/Sets the path to an XSLT file. 
		/// </summary>
		/// <remarks>
		/// If this property is set, the component uses the XSLT file in the <see cref="XmlRead.TransformXmlDocIn">TransformXmlDocIn</see> 
		/// method to read a valid XML file and render the menu. The XML file must be specified in the data 
		/// source.
		/// </remarks>

		[LocalizedDescription("LD_UltraWebMenu_P_XSLFile"), LocalizedCategory("LC_Data"), DefaultValue(""), Editor(typeof(System.Web.UI.Design.UrlEditor),typeof(System.Drawing.Design.UITypeEditor)) ]
		public string XSLFile
		{
			get
			{
				// A null value is reported as an empty string, so callers never see null.
				if ( this.xslFile != null && this.xslFile.Length > 0) 
					return this.xslFile; 

				return string.Empty;
			}

			set{this.xslFile = value;} 
		}
	
		#endregion //XSLFile

		#region JavaScriptFilename

		/// <summary>
		/// Gets/Sets the JavaScript filename.
		/// </summary>
		/// <remarks>
		///	<p class="body">
		/// This property specifies the path, including file name, for the script file used for the 
		/// UltraWebMenu client-side JavaScript functions. If not set, this property defaults to the js directory of the 
		/// INSTALLDIR for the Infragistics ASP.NET product(s).
		/// </p>
		/// <p class="note">
		/// <b>Note: </b> If you rename the JavaScript filename from its default, or move the JavaScript file to a
		/// diferent path/directory, you should change this property accordingly.
		/// </p>
		/// </remarks>

		[LocalizedDescription("LD_UltraWebMenu_P_JavaScriptFilename"),
		LocalizedCategory("LC_JavaScript_Files"), 
		DefaultValue("/ig_common/20061/scripts/ig_webmenu.js")]
		public string JavaScriptFilename
		{
			get
			{ 
				return this.rp.MenuProps.JavaScriptFileName;
			}
			set	
			{ 
				// This one old script path is mapped to the current default. Any other value,
				// including an empty one, is stored as given.
				if ( value == "/ig_scripts2/ig_webmenu2.js" )
					this.rp.MenuProps.JavaScriptFileName = this.JavaScriptFileNameDefault;
				else
					this.rp.MenuProps.JavaScriptFileName = value;
			}
		}

		#endregion //JavaScriptFilename

		#region JavaScriptFileNameCommon

		/// <summary>
		/// Gets/Sets the path, including the file name of the JavaScript include file that contains code used by multiple controls.
		/// </summary>
		/// <remarks>
		///	By default, this property is set to "/ig_common/20061/scripts/ig_shared.js" to the js directory of the INSTALLDIR for Infragistics ASP.NET products.
		///	</remarks>

		[   
		LocalizedDescription("LD_UltraWebMenu_P_JavaScriptFileNameCommon2"),
		LocalizedCategory("LC_JavaScript_Files"),
		DefaultValue("/ig_common/20061/scripts/ig_shared.js"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string JavaScriptFileNameCommon
		{
			get
			{ 
				return this.rp.JavaScriptFileNameCommon;
			}
			set	
			{ 
				this.rp.JavaScriptFileNameCommon = value;
			}
		}

		#endregion //JavaScriptFileNameCommon

		#region BrowserTarget

		/// <summary>
		/// Gets/Sets the target browser level (i.e. client-side or server-side).
		/// </summary>
		/// <remarks>
		/// This property applies to browsers, such as Netscape 4.x. An UpLevel 
		/// browser supports Document Object Model Level 1, which defines a standard API 
		/// by which scripts and programs access and manipulate content, structure, and 
		/// style of Web documents. A DownLevel browser does not. 
		/// <p></p>
		/// The BrowserTarget property allows you to select how your target users' 
		/// browsers should appear or behave. For example, you may find that setting 
		/// this property to DownLevel reduces bandwidth usage if most users access the Web 
		/// using UpLevel browsers. Additionally, if you use an earlier version of Netscape, 
		/// setting this property to DownLevel will serve the Menu as if the client 
		/// browser were a DownLevel client even if it is UpLevel.  
		/// </remarks>

		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraWebMenu_P_BrowserTarget"), 
		DefaultValue(typeof(BrowserTarget),"Auto")]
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

        #endregion //BrowserTarget

        #region AutoPostBack

        /// <summary>
        /// Gets/Sets the flag indicating whether or not to automatically post the page when an items is checked or clicked.
        /// </summary>
        /// <remarks>
		/// A postback is a synchronous event that interrupts the visitor's browsing session and requires 
		/// information from the Web server. By 
		/// default the AutoPostBack property is set to false. This means that events will not fire callbacks.
		/// <p></p>
		/// <p class="note">
		/// <b>Note:</b> To fire a server-side event, the UltraWebMenu must have either 
		/// the <see cref="UltraWebMenu.AutoPostBack">AutoPostBack</see> property set to true, or the <see cref="EnableViewState">EnableViewState</see> 
		/// property of the UltraWebMenu and its ancestor controls must be set to false.
		/// </p>
		/// When you set AutoPostBack to true, all Click and CheckChanged events 
		/// inside the UltraWebMenu cause an immediate form posting to the server. When 
		/// this property is set to false, you can explicitly control postbacks for 
		/// any event by setting AutoPostBack to true for the controls from which 
		/// you want to post and with which you want to load the controls. Event-handler methods execute on the server-side.
        /// </remarks>

		[LocalizedDescription("LD_UltraWebMenu_P_AutoPostBack")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		public bool AutoPostBack
		{
			get
			{
				return this.rp.AutoPostBack;
			}
			set	
			{
				this.rp.AutoPostBack = value;
			}
		}

		#endregion //AutoPostBack

        #region InitializeDefaultStyles
        /// <summary>
        /// Initializes the styles of the navigator.
        /// </summary>
        public void InitializeDefaultStyles()
        {            
            this.rp.InitializeDefaultMenuStyles();
        }
        #endregion //InitializeDefaultStyles
        /// <summary>
        /// Removes all items from the menu.
        /// </summary>
        private void ClearAll()
        {
            this.rp.Items.Clear();
        }
        /// <summary>
        /// Not meant to be called interactively from .aspx pages.
        /// </summary>
        public void Reset()
        {
            this.rp.Style.Reset();
            this.Items.Clear();
            this.Styles.Clear();
            this.Levels.Clear();

        }

        #region SetStylePresets
        /// <summary>
        /// Sets certain style and page layout presets.
        /// </summary>
        /// <param name="preset">The specific preset to set.</param>
        /// <param name="resetStyles">When true it clears existing styles before setting the preset styles.</param>
        /// <remarks><p class="body">This methods is one place where it makes a difference if MergeStyles is true.  When this 
        /// property is false the default styles defined here are put into the Styles Collection.</p>
        /// <p class="note">
        /// <b>Note: </b>This method has been deprecated as of NetAdvantage 2004 Volume 3.  Use the LoadPreset(Stream, bool) to
        /// load a preset.
        /// </p>
        /// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Never ), 
		  Obsolete("Deprecated in NetAdvantage 2004 Volume 3: Use the LoadPreset method instead to access the XML preset.")
		]
		public void SetStylePresets(WebMenuStylePresets preset, bool resetStyles)
        {
            if ( resetStyles)
                PresetMethods.ResetMenuStyles( this.rp );
            // The preset methods reach the control through rp.webMenu, so the back reference is
            // restored before they run.
            this.rp.webMenu = this;

            // The comparisons are not chained with else, but each preset matches only its own enum
            // value. A value with no branch applies no preset, though the reset above still runs.
            if ( preset ==  WebMenuStylePresets.WebStandard )
                PresetMethods.DoWebStandardMenu( this.rp );
            if ( preset == WebMenuStylePresets.JetBlack )
                PresetMethods.DoJetBlackMenu( this.rp );
            if ( preset == WebMenuStylePresets.Office2003Silver )
                PresetMethods.DoOffice2003Silver( this.rp );
            if ( preset == WebMenuStylePresets.Office2003Blue )
                PresetMethods.DoOffice2003Blue( this.rp );
            if ( preset == WebMenuStylePresets.Office2003Olive )
                PresetMethods.DoOffice2003Olive( this.rp );
            if ( preset == WebMenuStylePresets.Win2000 )
                PresetMethods.DoWinClientMenu( this.rp );
            if ( preset == WebMenuStylePresets.WinXPSilver )
                PresetMethods.DoXPClientMenuSilver( this.rp );
            if ( preset == WebMenuStylePresets.WinXPBlue )
                PresetMethods.DoXPClientMenuBlue( this.rp );
            if ( preset == WebMenuStylePresets.WinXPOlive )
                PresetMethods.DoXPClientMenuOlive( this.rp );
            if ( preset == WebMenuStylePresets.MSDN)
                PresetMethods.DoMSDNMenu( this.rp );

        }
        #endregion SetStylePresets

        #region Public Events

		#region MenuItemClicked
		/// <summary>
		/// Event raised when a menu item is clicked in the UltraWebMenu.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This event is raised when an item in the UltraWebMenu is clicked regardless of whether or not the item has an
		/// action assigned to it. In other words, if the AutoPostBack property of the UltraWebMenu is false and no action
		/// has been assigned to the item in the UltraWebMenu that was clicked, the only way to detect the click event is
		/// through this event.
		/// </p>
		/// </remarks>
        
		public event MenuItemClickedEventHandler MenuItemClicked
		{
			add 		{ this.menuItemClicked += value; }
			remove	{ this.menuItemClicked -= value; }
		}

        #endregion //MenuItemClicked

        #region MenuItemChecked
        /// <summary>
        /// Event raised when a menu item is checked in the UltraWebMenu.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This event is raised when an item in the UltraWebMenu is checked regardless of whether or not the item has an
        /// action assigned to it. In other words, if the AutoPostBack property of the UltraWebMenu is false and no action
        /// has been assigned to the item in the UltraWebMenu that was checked, the only way to detect the check event is
        /// through this event.
        /// </p>
        /// </remarks>        
        public event MenuItemCheckedEventHandler MenuItemChecked
        {
            add { this.menuItemChecked += value; }
            remove { this.menuItemChecked -= value; }
        }		

        #endregion //MenuItemChecked

		#region MenuItemBound
		/// <summary>
		/// Event raised when an item is bound to the UltraWebMenu.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This event can be used to detect or change properties of the item being bound.
		/// </p>
		/// </remarks>
        
		public event MenuItemBoundEventHandler MenuItemBound
		{
			add 		{ this.menuItemBound += value; }
			remove	{ this.menuItemBound -= value; }
		}
				
		#endregion //MenuItemBound
		#endregion //Public Events

		#region Public Methods
		#region OnMenuItemClick

		/// <summary>
		/// Fires a MenuItemClick event.
		/// </summary>
		internal void OnMenuItemClick(Item item)
		{
			// The event is raised only when a handler is attached; a null check is needed because
			// an empty delegate field is null.
			if (this.menuItemClicked != null)
				this.menuItemClicked( this, new WebMenuItemEventArgs(item) );
		}
		#endregion //OnMenuItemClick

		#region OnMenuItemChecked
		/// <summary>
		/// Fires a MenuItemChecked event.
		/// </summary>
		public virtual void OnMenuItemChecked(Item item, bool oldChecked)
		{
			if (this.menuItemChecked != null)
				this.menuItemChecked( this, new WebMenuItemCheckedEventArgs(item, oldChecked) );
		}
		#endregion //OnMenuItemChecked

		#region OnMenuItemBound
		/// <summary>
		/// Fires the MenuItemBound event.
		/// </summary>
		internal void OnMenuItemBound(Item item)
		{
			if (this.menuItemBound != null)
				this.menuItemBound( this, new WebMenuItemEventArgs(item) );
		}
		#endregion //OnMenuItemBound

		#region Item addressing

		/// <summary>
		/// Returns the item identified by an address of one-based indexes separated by underscores.
		/// </summary>
		protected Item NodeFromAddress(string address)
		{
			// The address is a list of one-based indexes joined by underscores. The first token is
			// never used as an index, so "M_2_3" gives Items[1].Items[2]. Each step is checked
			// against the current collection; a non-numeric token, zero, or an index past Count
			// gives null rather than an exception.
			string[] indexes = address.Split('_');
			Items items = this.Items;
			Item item = null;

			// Starting at 1 skips the leading token. An address with no underscore has no levels,
			// so the method returns null.
			for (int level = 1; level < indexes.Length; level++)
			{
				short parsed;
				// Int16.TryParse limits each index to 32767. Larger or non-numeric text ends the
				// lookup with null.
				if (!Int16.TryParse(indexes[level], out parsed))
					return null;

				// This converts the one-based posted index to the zero-based index the collection
				// uses.
				int index = parsed - 1;
				if (index < 0 || index >= items.Count)
					return null;

				item = items[index];
				if (item == null)
					return null;

				// The next token is resolved among this item's children, so each underscore goes
				// one level deeper.
				items = item.Items;
			}

			return item;
		}

		/// <summary>
		/// Returns the item identified by its client-side id.
		/// </summary>
		public Item GetItemFromId(string address)
		{
			return this.NodeFromAddress(address);
		}

		#endregion //Item addressing

		#region IPostBackEventHandler

		/// <summary>
		/// Raises the click or check events for the item named in the postback argument.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			if (eventArgument == null)
				return;

			// The argument must be exactly "address:command". With no colon or with more than one
			// colon, nothing is raised.
			string[] args = eventArgument.Split(':');
			if (args.Length != 2)
				return;

			Item item = this.NodeFromAddress(args[0]);
			// "MenuClick" raises the click event only. An unknown address or an unknown command
			// raises nothing.
			if (item != null && args[1] == "MenuClick")
				this.OnMenuItemClick(item);
			else if (item != null && args[1] == "Check")
			{
				// The old state is read before the assignment so that handlers receive both the
				// previous and the new value. "Check" always ends with Checked true, even if the
				// item was already checked.
				bool oldChecked = item.Checked;
				item.Checked = true;
				this.OnMenuItemChecked(item, oldChecked);
			}

			// "Uncheck" is handled like "Check" but ends with Checked false. The event is still
			// raised when the state does not change.
			if (item != null && args[1] == "Uncheck")
			{
				bool oldChecked = item.Checked;
				item.Checked = false;
				this.OnMenuItemChecked(item, oldChecked);
			}
		}

		#endregion //IPostBackEventHandler

		#region IPostBackDataHandler

		/// <summary>
		/// Reads the posted value of the menu.
		/// </summary>
		public bool LoadPostData(string postDataKey, NameValueCollection values)
		{
			// The posted field is looked up by UniqueID, not by postDataKey. Returning true only
			// for a non-empty value means RaisePostDataChangedEvent only runs when _value has
			// text.
			this._value = values[this.UniqueID];
			if (this._value != null && this._value.Length > 0)
				return true;

			return false;
		}

		/// <summary>
		/// Applies the posted check states to the items.
		/// </summary>
		public virtual void RaisePostDataChangedEvent()
		{
			// The posted value is a run of entries, each ending with the three-character separator
			// "<%;". For example, "M_1:Chck=1<%;M_2_1:Chck=0<%;" checks the first root item and
			// unchecks the first child of the second. Any text after the last separator is never
			// read.
			int start = 0;
			int end = this._value.IndexOf("<%;", 0);
			Item item = null;

			while (end >= 0)
			{
				string entry = this._value.Substring(start, end - start);
				int colon = entry.IndexOf(":");
				// An entry needs at least four characters after its colon to hold a command.
				// Shorter entries are skipped, and the loop moves on to the next separator.
				if (colon >= 0 && entry.Length >= colon + 5)
				{
					// The command is the four characters right after the colon. Only "Chck"
					// changes anything; any other command is parsed and then ignored.
					string command = entry.Substring(colon + 1, 4);
					bool isChecked = false;
					if (command == "Chck")
						isChecked = entry.Substring(entry.IndexOf("=") + 1) == "1";

					// The address before the colon is resolved the same way as in NodeFromAddress:
					// the first token is skipped, and the indexes are one-based and limited to
					// Int16.
					string[] indexes = entry.Substring(0, colon).Split('_');
					Items items = this.Items;
					for (int level = 1; level < indexes.Length; level++)
					{
						short index;
						// A bad index clears item, so a stale item found on an earlier level is
						// never changed by mistake.
						if (!Int16.TryParse(indexes[level], out index) || index < 1 || index > items.Count)
						{
							item = null;
							break;
						}
						item = items[index - 1];
						if (item != null)
							items = item.Items;
					}

					if (item != null && command == "Chck")
						item.Checked = isChecked;
				}

				// This skips the separator itself, which is three characters long, so the next
				// entry starts right after it.
				start = end + 3;
				end = this._value.IndexOf("<%;", start);
			}
		}

		#endregion //IPostBackDataHandler

		#region DataBind

		/// <summary>
		/// Binds the menu to the xml file or the data source.
		/// </summary>
		public override void DataBind()
		{
			base.DataBind();

			// The XML file is read before the data source. When both are set, the data source
			// binding runs afterwards against the items the file produced.
			if (this.fileUrl != null && this.fileUrl.Length > 0)
			{
				// In the designer, nothing is read from the file and the data source is skipped as
				// well, because the method returns here.
				if (this.Page.Site != null && this.Page.Site.DesignMode)
					return;

				// An XSLT file takes precedence over FileFlags. The transform always clears the
				// items and ignores the styles flag.
				if (this.xslFile != null && this.xslFile.Length > 0)
					this.TransformXmlFileIn(this.fileUrl, this.xslFile);
				else
				{
					// ReadXmlDoc is given projectProps, which also holds BrowserTarget. The page's
					// setting is saved here and put back after the read so that a value from the
					// file does not replace it.
					BrowserTarget browserTarget = this.BrowserTarget;

					// The three flags are exclusive, so at most one read runs.
					if (this.fileFlags == FileFlags.ItemsOnly)
						this.ReadXmlFile(this.fileUrl, true, false);
					if (this.fileFlags == FileFlags.StylesOnly)
						this.ReadXmlFile(this.fileUrl, false, true);
					if (this.fileFlags == FileFlags.StylesAndItems)
						this.ReadXmlFile(this.fileUrl, true, true);

					this.BrowserTarget = browserTarget;
					// Items loaded from the file are attached to this control, just as
					// Control_Init does for declared items.
					this.Items.setControl(this);
				}
			}

			if (this.dataSource != null)
			{
				if (this.dataSource is DataSet)
				{
					// A DataSet can only be bound to one named table, so an empty DataMember
					// throws before anything is cleared.
					if (this.dataMember == null || this.dataMember.Length == 0)
						throw new DataException(SR.GetString("LE_V2_Exception_3"));

					DataSet dataSet = (DataSet)this.dataSource;
					// An unknown table name yields a null table here, and that fails before the
					// items are cleared.
					DataView view = dataSet.Tables[this.dataMember].DefaultView;
					// Binding a DataSet replaces all existing items. The IEnumerable path below
					// does not clear first.
					this.rp.Items.Clear();
					this.dataBinding.DataBind(view, this.dataMember, this.rp.Items);
					// This return keeps a DataSet from also going through the IEnumerable path.
					return;
				}

				if (this.dataSource is IEnumerable)
					this.dataBinding.DataBind((IEnumerable)this.dataSource, this.dataMember, this.rp.Items);
			}
		}

		#endregion //DataBind

		#region DataMember

		/// <summary>
		/// Gets/Sets the table of the data source to bind to.
		/// </summary>
		[DefaultValue(null), LocalizedDescription("LD_UltraWebMenu_P_DataMember"), LocalizedCategory("LC_Data"), Browsable(false),
		Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Windows.Forms.Design.DLL", typeof(System.Drawing.Design.UITypeEditor))]
		public string DataMember
		{
			get
			{
				return this.dataMember;
			}
			set
			{
				// Null is stored as an empty string, so DataBind's empty check rejects both.
				this.dataMember = value == null ? "" : value;
			}
		}

		#endregion //DataMember

		#region DataSource

		/// <summary>
		/// Gets/Sets the data source to bind to.
		/// </summary>
		[LocalizedCategory("LC_Data"), DefaultValue(null), Browsable(false), LocalizedDescription("LD_UltraWebMenu_P_DataSource")]
		public object DataSource
		{
			get
			{
				return this.dataSource;
			}
			set
			{
				this.dataSource = value;
			}
		}

		#endregion //DataSource

		#region Xml

		/// <summary>
		/// Reads items and/or styles from an xml file relative to the application's physical path.
		/// </summary>
		public int ReadXmlFile(string filename, bool bReadData, bool bReadStyles)
		{
			// Relative file names are resolved against the application's physical folder; the
			// process-wide current directory, shared by every request, is left as it is.
			string physicalPath = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			string path = XmlRead.ResolveAppPath(physicalPath, filename);
			int result = -1;

			try
			{
				XmlTextReader reader = new XmlTextReader(path);
				// With no resolver, external DTDs and entities named in the file are not fetched.
				reader.XmlResolver = null;
				result = this.ReadXmlText(reader, bReadData, bReadStyles);
				reader.Close();
			}
			catch (Exception)
			{
				// Read errors are swallowed only in the designer, where the result stays -1. At
				// run time they are rethrown to the caller.
				if (this.Page.Site == null || !this.Page.Site.DesignMode)
					throw;
			}

			return result;
		}

		/// <summary>
		/// Reads items and/or styles from an xml reader.
		/// </summary>
		public int ReadXmlText(XmlTextReader xmlReader, bool bReadData, bool bReadStyles)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(xmlReader);
			return this.ReadXmlDoc(doc, bReadData, bReadStyles);
		}

		/// <summary>
		/// Reads items and/or styles from an xml document.
		/// </summary>
		public int ReadXmlDoc(XmlDocument xmlDoc, bool bReadData, bool bReadStyles)
		{
			XmlRead xmlRead = new XmlRead();
			return xmlRead.ReadXmlDoc(bReadData, bReadStyles, xmlDoc, this.rp.projectProps, this.rp);
		}

		/// <summary>
		/// Loads the items from an xml file transformed by an XSLT file.
		/// </summary>
		public void TransformXmlFileIn(string dataUrl, string xslFile)
		{
			// The transform always starts from an empty item list.
			this.Items.Clear();
			string physicalPath = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			// As in ReadXmlFile, relative paths for both the XSLT file and the data file resolve
			// under the application folder.
			XmlRead xmlRead = new XmlRead();
			xmlRead.TransformXmlDocIn(XmlRead.ResolveAppPath(physicalPath, xslFile), XmlRead.ResolveAppPath(physicalPath, dataUrl), this.rp.projectProps, this.rp);
		}

		#endregion //Xml

		#region Find

		/// <summary>
		/// Searches the the root-level items whose text and dataTag match those specified in the method call and returns an Item object that represents the first match.
		/// </summary>
		/// <remarks>
		/// This method iterates through all items belonging to the UltraWebMenu searching for a match.
		/// Returns null if no match is found.
		/// </remarks>
		/// <seealso cref="UltraWebMenu.FindNext">FindNext</seealso>

		public Item Find(string text, bool caseSensitive)
		{
			// The search walks the items in the order the control's enumerator returns them and
			// stops at the first match.
			foreach (Item item in this)
				if (this.compare(text, item.Text, caseSensitive))
					return item;

			return null;
		}

		/// <summary>
		/// Searches root-level Items data tags against the specified object.
		/// <para></para>
		/// <b>UltraTreeNotes:</b> If the Find method is called within the BeforeCheck or BeforeSelected events, the node returned
		/// from this method may not return the correct checked state.
		/// </summary>
		/// <remarks>
		/// A dataTag is a user-defined object that represents the node's text.
		/// <p></p>
		/// The Find method more specifically searches the dataTag properties 
		/// of root-level Item objects using the Equals method of the dataTag, and then returns an 
		/// Item object that represents the first match.
		/// <p></p>
		/// <p class="note">
		/// <b>Note: </b> The dataTag property is case-sensitive. For more information on the dataTag property, 
		/// see the <see cref="Item.Tag">Tag</see> property.
		/// </p>
		/// </remarks>
		/// <seealso cref="Item.Tag">Item.Tag</seealso>
		/// <seealso cref="UltraWebMenu.FindNext">FindNext</seealso>

		public Item Find(object dataTag)
		{
			// dataTag must not be null, because Equals is called on it. Matching uses the tag's
			// own Equals, so reference types without an override match only the same instance.
			foreach (Item item in this)
				if (dataTag.Equals(item.Tag))
					return item;

			return null;
		}

		/// <summary>
		/// Searches root-level Item objects to find the first one whose text and dataTag matches those specified in the method call.
		/// <para></para>
		/// <b>UltraMenuNotes:</b> If the Find method is called within the BeforeCheck or BeforeSelected events, the node returned
		/// from this method may not return the correct checked state.
		/// </summary>
		/// <remarks>
		/// This method iterates through all root-level UltraWebMenu Item objects and their descendants.
		/// </remarks>
		
		public Item FindNext(Item startAfterItem, string text, bool caseSensitive)
		{
			// The enumerator begins after startAfterItem, so repeated calls that pass the previous
			// result step through every match.
			IEnumerator iter = new ItemEnumerator(this, startAfterItem);
			while (iter.MoveNext())
			{
				Item item = (Item)iter.Current;
				if (item != null && this.compare(text, item.Text, caseSensitive))
					return item;
			}

			return null;
		}

		private bool compare(string a, string b, bool bCase)
		{
			bool bTrue = false;
			// bCase true means a case-sensitive comparison, which is why it is negated for the
			// ignoreCase argument. The current culture decides how letters compare, so results can
			// differ between server cultures.
			bTrue = System.String.Compare(a, b, !bCase, CultureInfo.CurrentCulture) == 0;
			return bTrue;
		}

		/// <summary>
		/// Searches root-level Item data tags against the specified object.
		/// </summary>
		/// <remarks>
		/// A dataTag is a user-defined object that represents the item's text.
		/// <p></p>
		/// The Find method searches the dataTag properties of Item objects using the Equals method of the dataTag, and then returns an Item object that represents the first match.
		/// <p></p>
		/// <p class="note">
		/// <b>Note: </b> The dataTag property is case-sensitive. For more information on the dataTag property, see the <see cref="Item.Tag">Tag</see> property.
		/// </p>
		/// </remarks>
		/// <seealso cref="Item.Tag">Item.Tag</seealso>
		/// <seealso cref="UltraWebMenu.FindNext">FindNext</seealso>

		public Item FindNext(Item startAfterItem, object dataTag)
		{
			IEnumerator iter = new ItemEnumerator(this, startAfterItem);
			while (iter.MoveNext())
			{
				Item item = (Item)iter.Current;
				if (item != null && dataTag.Equals(item.Tag))
					return item;
			}

			return null;
		}

		#endregion //Find

		#region GetEnumerator

		/// <summary>
		/// Returns an IEnumerator list of Item objects for an Item that can be used to federate the instance of the navigator through Items that match the specified level.
		/// </summary>

		public IEnumerator GetEnumerator()
		{
			return new ItemEnumerator(this);
		}

		#endregion //GetEnumerator

		#endregion //Public Methods

		#region getRenderer

		/// <summary>
		/// Creates the renderer that matches the target browser.
		/// </summary>
		/// <returns></returns>
		private NavRendererBase getRenderer()
		{
			// In the designer, the DHTML renderer is returned before
			// BrowserTarget or the request's browser is looked at.
			if ( this.rp.DesignMode || ( this.Site != null && this.Site.DesignMode ) )
			{
				this.renderer = new RenderDhtmlMenu( this.rp );
				return this.renderer;
			}

			if (this.BrowserTarget == BrowserTarget.DownLevel) 
			{
				// The down-level renderer reads rp.Browser, so it is set explicitly when
				// down-level is forced rather than detected.
				this.rp.Browser = "Nav4";
				this.renderer = new RenderDownLevelMenu( this.rp );
			}
			else if (this.BrowserTarget == BrowserTarget.UpLevel) 
			{
				this.renderer = new RenderDhtmlMenu( this.rp );
			}
			else 
			{		
				string browser = this.Page.Request.Browser.Browser;

				string version = this.Page.Request.Browser.Version;
				// Only the major version counts; for example, "5.5" gives 5. A major part that is
				// not numeric leaves 0, which selects the down-level renderer.
				string[] tokens = version.Split('.');    
				int numericValue = 0;
				try 
				{
					if (tokens.Length > 0)
						numericValue = Convert.ToInt32(tokens[0]);
				}
				catch (System.Exception) 
				{}

				// Only IE and Netscape with a major version above 4 get the DHTML renderer. Every
				// other browser name gets the down-level one.
				if (browser.Equals("IE"))	
					if (numericValue > 4)
						this.renderer = new RenderDhtmlMenu( this.rp );
					else
						this.renderer = new RenderDownLevelMenu( this.rp );
				else if (browser.Equals("Netscape"))	
					if (numericValue > 4) 
						this.renderer = new RenderDhtmlMenu( this.rp );
					else
						this.renderer = new RenderDownLevelMenu( this.rp );
				else
				{
					this.renderer = new RenderDownLevelMenu( this.rp );				
				}
			}

			return this.renderer;
		}
		#endregion //getRenderer

		#region Public Control Events

        /// <summary>
        /// This method is deprecated.
        /// </summary>
        [Obsolete("Deprecated. Should not be used.")]
		public void PreRenderMenu(object sender, System.EventArgs e)
		{
			this.OnPreRender(e);
		}

		#endregion //Public Control Events

		#region Overridden Protected Methods

		#region OnPreRender
		/// <summary>
		/// Prepares the renderer and registers the client scripts of the menu.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender( e );

			// The name and owner are set again here because the UniqueID is only final once the
			// control sits in the page tree. The renderer built next reads these values.
			this.rp.UniqueID		= this.UniqueID;
			this.rp.CleanName();
			this.rp.webMenu			= this;
			this.rp.owner			= this;
			// The renderer chosen here is reused in Render unless the control is in design mode.
			if ( this.renderer == null )
				this.renderer = this.getRenderer();

			// With AutoPostBack set, the client posts clicks and checks even when no server
			// handler is attached. Without it, a post is only emitted for events that have a
			// handler.
			if (this.AutoPostBack)
			{
				this.rp.FireMenuItemClickedEvent	= true;
				this.rp.FireMenuItemCheckedEvent	= true;
			}
            else
            {
                if (this.menuItemClicked != null)
                    this.rp.FireMenuItemClickedEvent = true;
                else
                    this.rp.FireMenuItemClickedEvent = false;

                if (this.menuItemChecked != null)
                    this.rp.FireMenuItemCheckedEvent = true;
                else
                    this.rp.FireMenuItemCheckedEvent = false;
            }

			string physicalPath					= this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			this.rp.MenuProps.javaArraysFileName	= physicalPath;
			this.rp.MenuProps.javaArraysFileName	+= "HM_Arrays.js";

			// Registering as the raise-event target sends every postback argument for the page to
			// RaisePostBackEvent, even when the page was not posted by this control.
			this.Page.RegisterRequiresRaiseEvent( this );
			// The return value is discarded. The call is made so that the page emits its postback
			// script.
			this.Page.GetPostBackEventReference( this );

			Infragistics.WebUI.Shared.Util.ClientScript.RegisterCommonScriptResource(this, Page, rp.JavaScriptFileNameCommon);
			string version2Location = this.JavaScriptFileNameDefault;
			string scriptKey = "ig_webmenu.js";
			string jsFilename = this.JavaScriptFilename;

			// The version-2 default location is passed both as the default path and as the path to
			// compare against, and jsFilename is what actually gets registered.
			Infragistics.WebUI.Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude(version2Location, version2Location, jsFilename, scriptKey, this, "IGWebMenuScript", typeof(UltraWebMenu));

			string javaScript = this.renderer.RenderGeneralJavaScript();

			// Use different index id for down-level
			//
			int nDownLevelIndex = javaScript.IndexOf("HM_Loader.js");
			if (nDownLevelIndex != -1)
				this.Page.RegisterClientScriptBlock("IGServerMenuDownLevel", javaScript);
			else
			    this.Page.RegisterClientScriptBlock("IGServerMenuJS", javaScript);			
		}
		#endregion OnPreRender

		#region Render
		/// <summary>
		/// Renders the menu.
		/// </summary>
		/// <param name="output"></param>
		protected override void Render(System.Web.UI.HtmlTextWriter output)
		{
			// A new client description is built for each render from the current request.
			this.rp.Client			= new Infragistics.Shared.ClientMachine(this);
			this.rp.UniqueID		= this.UniqueID;
			this.rp.CleanName();
			this.rp.webMenu			= this;
			this.rp.owner			= this;
			// Design mode is detected again here because the control can be rendered by the
			// designer without Init having set the flag.
			if ( ( this.Site != null && this.Site.DesignMode ) || 
				( this.Page != null && this.Page.Site != null && this.Page.Site.DesignMode ) )
            {
                this.rp.DesignMode = true;
            }

            // In the designer, the renderer is rebuilt on every render so that property changes
            // show immediately.
            if ( this.renderer == null || this.rp.DesignMode )
				this.renderer = this.getRenderer();

            // Control-level settings are copied into rp because the renderer reads only rp, never
            // the control itself.
            this.rp.Style.Cursor = this.Cursor;
			this.rp.Enabled = this.Enabled;
			this.rp.Visible = this.Visible;
			this.rp.enableViewState = this.EnableViewState;
            // LEFT, TOP and POSITION are taken from inline style attributes so that absolutely
            // positioned menus keep their place. A missing key gives null.
            this.rp.Left = this.Attributes.CssStyle["LEFT"];
            this.rp.Top = this.Attributes.CssStyle["TOP"];
            this.rp.Position = this.Attributes.CssStyle["POSITION"];

			this.renderer.Render( output );
		}
		#endregion Render
		#region LoadViewState
		/// <summary>
		/// Restores the view state of the control and its items.
		/// </summary>
		/// <param name="savedState"></param>
		protected override void LoadViewState(object savedState)
		{
			object baseState = null;
			object[] nodeState = null;

			if ( savedState != null )
			{
				nodeState = (object[])savedState;
				// The state must be the two-element array written by SaveViewState. Any other
				// shape is rejected rather than half-loaded.
				if ( nodeState.Length != 2 )
					throw(new ArgumentException("Invalid ViewState"));				
                
				baseState = nodeState[0];
			}

			// The base state is always loaded, as null when nothing was saved, so that WebControl
			// restores its own part consistently.
			base.LoadViewState(baseState);

			if (nodeState != null && nodeState[1] != null)
				((IStateManager)this.rp).LoadViewState( nodeState[1] );

			this.dataBinding.rp	= this.rp;
			// Restored items have no parent or control links, so the links are rebuilt after every
			// load.
			this.rp.Items.setReferences( null );
			this.rp.Items.setControl( this );
		}
		#endregion //LoadViewState

		#region TrackViewState
		/// <summary>
		/// Starts tracking view state changes of the control and its items.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			((IStateManager)this.rp).TrackViewState();
		}
		#endregion //TrackViewState
		#region SaveViewState
		/// <summary>
		/// Called to save the state of child controls
		/// </summary>
		/// <remarks>
		/// Value will be a two-element object array, the first element will be the base
		/// class's view stae, the second the control's view state.
		/// </remarks>
		protected override object SaveViewState()
		{
			object baseState		= base.SaveViewState();
			object nodeState	= ((IStateManager)this.rp).SaveViewState();

			// When neither part changed, nothing is stored, and LoadViewState then gets null and
			// skips both parts.
			if (baseState != null || nodeState != null)
			{
				object[] allStates		= new object[2];
				allStates[0]		= baseState;
				allStates[1]		= nodeState;

				return allStates;
			}

			return null;
		}
		#endregion //SaveViewState

		#endregion //Overridden Protected Methods

		#region ISupportPresetSerialization
		private XmlDocument filterDoc = null;


		#region FilterDocument
		/// <summary>
		/// Gets the Filter Mask document associated to this control, loaded from the embedded preset mask resource.
		/// </summary>
		XmlDocument ISupportPresetSerialization.FilterDocument
		{
			get
			{
				// The mask is loaded once per control instance and cached afterwards.
				if (null != this.filterDoc)
				{
					return this.filterDoc;
				}

				XmlDocument filter = null;
				Stream stream = null;
				XmlReader reader = null;

				try
				{
					// load the filter props
					stream = typeof (UltraWebMenu).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebNavigator.UltraWebMenuPresetMask.xml");

					// When the resource is missing, null is returned and nothing is cached, so the
					// next access tries again.
					if (null==stream) return null;

					// create an xml reader from the stream
					reader = new XmlTextReader(stream);

					if ( null != reader)                    
					{
						// load the filter doc from the reader
						filter = new XmlDocument();
						filter.Load(reader);    
					}

					// If loading fails, the exception is swallowed and filterDoc stays null, so
					// the next access retries.
					this.filterDoc = filter;
				}
				catch (Exception)
				{
				}
				finally
				{
					if (null!=reader) reader.Close();

					reader = null;

					// close and destroy the resource stream
					if (null!= stream) stream.Close();

					stream = null;
				}

				return this.filterDoc;
			}
		}
		#endregion (FilterDocument)

		#region SavePreset

		/// <summary>
		/// Saves the control's looks and feel properties to an xml doc that can be restored via the LoadPreset function.
		/// </summary>
		/// <param name="filePath">The path to the xml file to save (absolute or relative)</param>
		/// <param name="name">An optional parameter which will be used to fill the name node of the xml doc</param>
		/// <param name="desc">An optional parameter which will be used to fill the desc node of the xml doc</param>
		/// <param name="presetType">An optional parameter which will be used to fill the type node of the xml doc</param>
		public void SavePreset(string filePath, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, filePath, name, desc, presetType);
		}

		/// <summary>
		/// Saves the control's looks and feel properties to an xml doc that can be restored via the LoadPreset function.
		/// </summary>
		/// <param name="textWriter">The TextWriter to which an XML document can be written.</param>
		/// <param name="name">An optional parameter which will be used to fill the name node of the xml doc</param>
		/// <param name="desc">An optional parameter which will be used to fill the desc node of the xml doc</param>
		/// <param name="presetType">An optional parameter which will be used to fill the type node of the xml doc</param>
		public void SavePreset(
			TextWriter textWriter, 
			string name, 
			string desc, 
			PresetType presetType)
		{
			Serializer.SavePreset(this, textWriter, name, desc, presetType);
		}

		/// <summary>
		/// Saves the control's looks and feel properties to an xml doc that can be restored via the LoadPreset function.
		/// </summary>
		/// <param name="stream">A stream to which an XML document can be written.</param>
		/// <param name="name">An optional parameter which will be used to fill the name node of the xml doc</param>
		/// <param name="desc">An optional parameter which will be used to fill the desc node of the xml doc</param>
		/// <param name="presetType">An optional parameter which will be used to fill the type node of the xml doc</param>
		public void SavePreset(Stream stream, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, stream, name, desc, presetType);
		}

		#endregion //SavePreset

		#region LoadPreset


		/// <summary>
		/// Loads the looks and feel properties of the control from an xml document that was created with SavePreset or set for a property of the designer.
		/// </summary>
		public void LoadPreset(string filePath, bool reset)
		{
			Serializer.LoadPreset(this, filePath, reset);
		}

		/// <summary>
		/// Loads the looks and feel properties of the control from an xml document that was created with SavePreset or set for a property of the designer.
		/// </summary>
		/// <param name="stream">A stream to which an XML document can be written.</param>
		/// <param name="reset">Whether to clear the existing settings before loading the preset.  If false, only the settings specified in the stream are changed.</param>
		public void LoadPreset(Stream stream, bool reset)
		{
			Serializer.LoadPreset(this, stream, reset);
		}

		/// <summary>
		/// Loads the looks and feel properties of the control from an xml document that was created with SavePreset or set for a property of the designer.
		/// </summary>
		/// <param name="reader">The TextReader that reads the character input from the XML document.</param>
		/// <param name="reset">Whether to clear the existing settings before loading the preset.  If false, only the settings specified in the stream are changed.</param>
		public void LoadPreset(TextReader reader, bool reset)
		{
			Serializer.LoadPreset(this, reader, reset);
		}

		#endregion LoadPreset
		#endregion //ISupportPresetSerialization

		#region Dispose
		/// <summary>
		/// Disposes of the control and any disposable resources it
		/// has references to.
		/// </summary>
		public override void Dispose()
		{
			// The license is disposed only once; clearing the field makes a second Dispose skip
			// it.
			if ( null != this.license )
			{
				this.license.Dispose();
				this.license = null;
			}

			base.Dispose();
		}
		#endregion


        #region Private Vars
		private string fileUrl;
		private string xslFile;
		private MenuItemClickedEventHandler menuItemClicked;
		private MenuItemCheckedEventHandler menuItemChecked;
		private MenuItemBoundEventHandler menuItemBound;
		private DataBinding dataBinding;
		private Cursors cursor = Cursors.Default;
		private FileFlags fileFlags = FileFlags.StylesAndItems;
		private string _value = "";
		private string dataMember = null;
		private object dataSource = null;
		private NavRendererBase renderer = null;
		private int[] levelCounters = new int[30];
		Infragistics.WebUI.Shared.UltraLicense license = null;
        #endregion Private Vars

		#region IUltraLicensedComponent Members

		UltraLicense Infragistics.WebUI.Shared.IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion

		#region MenuDesigntime

		/// <summary>
		/// Shows the About dialog of the control at design time.
		/// </summary>
		/// <seealso cref="UltraWebMenu">UltraWebMenu Class</seealso>
		[Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Infragistics.WebUI.Design.v" + AssemblyVersion.Version + ", Version=" + AssemblyVersion.VersionWithPublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ParenthesizePropertyName(true)]
		[DesignOnly(true)]
		[LocalizedDescription("LD_UltraWebMenu_P_Aboutgetreturn")]
		[LocalizedCategory("LC_Design")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object About
		{
			get
			{
				// This property exists only to open the About dialog in the designer and always
				// returns null.
				return null;
			}
		}

		#endregion //MenuDesigntime
    }
}
