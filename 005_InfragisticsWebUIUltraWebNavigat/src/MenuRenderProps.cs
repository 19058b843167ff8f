/*
 * Holds the class names, lazily created styles and layout settings that menu rendering reads, all
 * tied to one shared RenderProps passed to the constructor. Each style getter creates its Style on
 * first read, passing the owner's view-state tracking flag and calling TrackViewState on the new
 * style when the owner is already tracking, so later changes to that style are recorded with the
 * owner's state. Each Has property reports whether a style exists without creating it. The script
 * file name falls back to the menu's default when it is unset.
 */
namespace Infragistics.WebUI.UltraWebNavigator {
  using System.Web.UI;

  using Infragistics.WebUI.Shared;

  /// <summary>
  /// Class used internally to return information about the
  /// rendering state about an individual MenuItem.
  /// </summary>
  internal class MenuRenderProps
  {
    /// <summary>
    /// The RenderProps reference must be assigned before any style getter runs, because every
    /// getter reads the owner's tracking flag through it.
    /// </summary>
    internal MenuRenderProps(RenderProps rp){
      this.rp = rp;
      // Reading HoverItemStyle here creates the hover style during construction, so
      // HasHoverItemStyle is true for every new instance while the other Has properties stay false
      // until their getter is first read.
      if(HoverItemStyle != null);
    }

    /// <summary>
    /// Shared owner: its IStateManager tracking state decides how new styles start, and its webMenu
    /// supplies the default script file name.
    /// </summary>
    private RenderProps rp;
    /// <summary>
    /// Class name fields start null and are plain storage with no fallback, so a getter returns
    /// null until something is assigned.
    /// </summary>
    private string separatorClass = null;
    private string topSelectedStyleClass = null;
    private string disabledClass = null;
    private string islandClass = null;
    private string itemClass = null;
    private string hoverItemClass = null;
    /// <summary>
    /// Style fields stay null until the matching getter is first read; the Has properties test
    /// exactly this null state.
    /// </summary>
    private Style topLevelParentItemStyle = null;
    private Style topLevelLeafItemStyle = null;
    private Style parentItemStyle = null;
    private Style leafItemStyle = null;
    private Style topSelectedStyle = null;
    private Style separatorStyle = null;
    private Style disabledStyle = null;
    private Style islandStyle = null;
    private Style itemStyle = null;
    private Style hoverItemStyle = null;

    private WebMenuStyle webMenuStyle;
    /// <summary>
    /// Starts empty rather than null, so JavaScriptFileName returns the menu default until a
    /// non-empty name is set.
    /// </summary>
    private string javaScriptFileName = "";
    internal string javaArraysFileName = null;

    /// <summary>
    /// Left and Top both start at 20 and are plain storage; _top can also be reached as an internal
    /// field, _left only through the property.
    /// </summary>
    private int _left = 20;
    internal int _top = 20;

    internal bool leftHandDisplay = false;
    internal bool borderCollapse = false;
    /// <summary>
    /// hideDropDowns starts true while leftHandDisplay and borderCollapse start false;
    /// hideDropDowns has no property and is read and written as an internal field.
    /// </summary>
    internal bool hideDropDowns = true;
    internal string topSelectedClass = null;
    internal string topLevelParentItemClass = null;
    internal string topLevelLeafItemClass = null;
    internal string parentItemClass = null;
    internal string leafItemClass = null;

    /// <summary>
    /// Unit is a value type, so xpSpacerWidth gets its own copy of this 25-pixel default and
    /// setting XpSpacerWidth leaves the shared static value unchanged.
    /// </summary>
    internal static System.Web.UI.WebControls.Unit defaultXPSpacerWidth = System.Web.UI.WebControls.Unit.Pixel(25);
    
    internal const string defaultXPSpacerImage = "ig_menuXPSpacer1.gif";


    /// <summary>
    /// The spacer image and width start from the shared defaults and can be overridden per
    /// instance.
    /// </summary>
    private string xpSpacerImage = defaultXPSpacerImage;

    private System.Web.UI.WebControls.Unit xpSpacerWidth = defaultXPSpacerWidth;

    public string SeparatorClass {
      get {return separatorClass;}
      set {separatorClass = value;}
    }

    public string TopSelectedStyleClass {
      get {return topSelectedStyleClass;}
      set {topSelectedStyleClass = value;}
    }

    public string DisabledClass {
      get {return disabledClass;}
      set {disabledClass = value;}
    }

    public string HoverItemClass {
      get {return hoverItemClass;}
      set {hoverItemClass = value;}
    }

    public string ItemClass {
      get {return itemClass;}
      set {itemClass = value;}
    }
   
    public string IslandClass {
      get {return islandClass;}
      set {islandClass = value;}
    }

    public Style TopLevelParentItemStyle {
      get {
        if (topLevelParentItemStyle == null) {				
					topLevelParentItemStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					// Tracking is started only if the owner is tracking at the moment of creation;
					// a style created earlier is not switched into tracking by a later read of
					// this getter.
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)topLevelParentItemStyle).TrackViewState();
				}
        return topLevelParentItemStyle;
      }
    }
    /// <summary>
    /// Lets callers test for a style without the getter's side effect of creating one.
    /// </summary>
    public bool HasTopLevelParentItemStyle {
      get {return (topLevelParentItemStyle != null);}
    }

    public Style TopLevelLeafItemStyle {
      get {
        if (topLevelLeafItemStyle == null) {								
					topLevelLeafItemStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)topLevelLeafItemStyle).TrackViewState();
				}
        return topLevelLeafItemStyle;
      }
    }
    public bool HasTopLevelLeafItemStyle {
      get {return (topLevelLeafItemStyle != null);}
    }

    public Style ParentItemStyle {
      get {
        if (parentItemStyle == null) {								
					parentItemStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)parentItemStyle).TrackViewState();
				}
        return parentItemStyle;
      }
    }
    public bool HasParentItemStyle {
      get {return (parentItemStyle != null);}
    }

    public Style LeafItemStyle {
      get {
        if (leafItemStyle == null) {								
					leafItemStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)leafItemStyle).TrackViewState();
				}
        return leafItemStyle;
      }
    }
    public bool HasLeafItemStyle {
      get {return (leafItemStyle != null);}
    }

    public Style TopSelectedStyle {
      get {
        if (topSelectedStyle == null) {								
					topSelectedStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)topSelectedStyle).TrackViewState();
				}
        return topSelectedStyle;
      }
    }
    public bool HasTopSelectedStyle {
      get {return (topSelectedStyle != null);}
    }

    public Style SeparatorStyle {
      get {
        if (separatorStyle == null) {								
					separatorStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)separatorStyle).TrackViewState();
				}
        return separatorStyle;
      }
    }
    public bool HasSeparatorStyle {
      get {return (separatorStyle != null);}
    }

    public Style DisabledStyle {
      get {
        if (disabledStyle == null) {								
					disabledStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)disabledStyle).TrackViewState();
				}
        return disabledStyle;
      }
    }
    public bool HasDisabledStyle {
      get {return (disabledStyle != null);}
    }

    public Style IslandStyle {
      get {
        if (islandStyle == null) {								
					islandStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)islandStyle).TrackViewState();
				}
        return islandStyle;
      }
    }
    public bool HasIslandStyle {
      get {return (islandStyle != null);}
    }

    public Style ItemStyle {
      get {
        if (itemStyle == null) {								
          itemStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)itemStyle).TrackViewState();
				}
        return itemStyle;
      }
    }
    public bool HasItemStyle {
      get {return (itemStyle != null);}
    }

    /// <summary>
    /// Because the constructor reads this getter, the creation branch runs during construction and
    /// uses the owner's tracking state at that point.
    /// </summary>
    public Style HoverItemStyle {
      get {
        if (hoverItemStyle == null) {								
					hoverItemStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)hoverItemStyle).TrackViewState();
				}
        return hoverItemStyle;
      }
    }
    public bool HasHoverItemStyle {
      get {return (hoverItemStyle != null);}
    }

    public string JavaScriptFileName {
      get {
        // Null and empty are treated alike: setting "" after a custom name makes the getter return
        // rp.webMenu.JavaScriptFileNameDefault again.
        if (javaScriptFileName != null && javaScriptFileName.Length > 0)
          return javaScriptFileName;
        return rp.webMenu.JavaScriptFileNameDefault;
      }
      set {javaScriptFileName = value;}
    }


    public string JavaArraysFileName {
      get {
        // No fallback here, unlike JavaScriptFileName: the value is null until set.
        return javaArraysFileName;
      }
      set {javaArraysFileName = value;}
    }

    public int Left{
      get{return _left;}
      set{_left = value;}
    }

    public int Top{
      get{return _top;}
      set{_top = value;}
    }

    /// <summary>
    /// Has no initializer, so it holds its type's default value until assigned.
    /// </summary>
    public WebMenuStyle WebMenuStyle {
      get {return webMenuStyle;}
      set {webMenuStyle = value;}
    }

    public bool LeftHandDisplay {
      get {return leftHandDisplay;}
      set {leftHandDisplay = value;}
    }

    public bool BorderCollapse {
      get {return borderCollapse;}
      set {borderCollapse = value;}
    }

    public string TopSelectedClass {
      get {return topSelectedClass;}
      set {topSelectedClass = value;}
    }

    public string TopLevelParentItemClass {
      get {return topLevelParentItemClass;}
      set {topLevelParentItemClass = value;}
    }

    public string TopLevelLeafItemClass {
      get {return topLevelLeafItemClass;}
      set {topLevelLeafItemClass = value;}
    }

    public string ParentItemClass {
      get {return parentItemClass;}
      set {parentItemClass = value;}
    }

    public string LeafItemClass {
      get {return leafItemClass;}
      set {leafItemClass = value;}
    }

    public string XpSpacerImage {
      get {return xpSpacerImage;}
      set {xpSpacerImage = value;}
    }

    public System.Web.UI.WebControls.Unit XpSpacerWidth {
      get {return xpSpacerWidth;}
      set {xpSpacerWidth = value;}
    }
  }
}
