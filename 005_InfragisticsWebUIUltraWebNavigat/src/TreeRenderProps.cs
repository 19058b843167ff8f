/*
 * Holds the class names, lazily created styles and drag-and-drop flags that tree rendering reads,
 * all tied to one shared RenderProps. Each style getter creates its Style on first read, passing
 * the owner's view-state tracking flag and starting tracking on the new style when the owner
 * already tracks. Each Has property tests existence without creating. AllowDrag and AllowDrop are
 * stored in the owner's ViewState rather than in fields, so they persist with that state, while
 * every other setting here is a plain field.
 */
namespace Infragistics.WebUI.UltraWebNavigator {
  using System.Web.UI;

  using Infragistics.WebUI.Shared;

  /// <summary>
  /// Class used internally to return information about the
  /// rendering state about an individual TreeNode.
  /// </summary>
  internal class TreeRenderProps {

    /// <summary>
    /// Unlike the menu counterpart, the constructor creates no style, so every Has property is
    /// false for a new instance.
    /// </summary>
    internal TreeRenderProps(RenderProps rp){this.rp = rp;}


    /// <summary>
    /// Shared owner whose tracking flag governs new styles and whose ViewState holds the drag and
    /// drop flags.
    /// </summary>
    private RenderProps rp;
    /// <summary>
    /// Copied once from UltraWebTree's default at construction; the getter has no fallback, so
    /// assigning null or "" makes it return that value.
    /// </summary>
    private string javaScriptFileName = UltraWebTree.JavaScriptFileNameDefault;
    private string defaultSelectedImage = null;
    private string nodeEditClass = null;
    private string nodeClass = null;
    private string disabledClass = null;
    private string rootNodeClass = null;
    private string parentNodeClass = null;
    private string leafNodeClass = null;
    private string selectedNodeClass = null;
    private string hoverNodeClass = null;
    private string islandClass = null;
    /// <summary>
    /// Starts null and has no property; it is read and written directly as an internal field.
    /// </summary>
    internal char[] displayChain = null;


    /// <summary>
    /// Each style stays null until its getter is first read, which is the state the Has properties
    /// report.
    /// </summary>
    private Style nodeEditStyle = null;
    private Style disabledStyle = null;
    private Style islandStyle = null;
    private Style nodeStyle = null;
    private Style rootNodeStyle = null;
    private Style parentNodeStyle = null;
    private Style leafNodeStyle = null;
    private Style hoverNodeStyle = null;
    private Style selectedNodeStyle = null;

    public string JavaScriptFileName {
      get {return javaScriptFileName;}
      set {javaScriptFileName = value;}
    }

    public string DefaultSelectedImage {
      get {return defaultSelectedImage;}
      set {defaultSelectedImage = value;}
    }

    public bool AllowDrag {
      get {
				// A missing key reads as false, so dragging is off until set; e.g. a fresh
				// ViewState gives false, and after AllowDrag = true the stored boxed true gives
				// true.
				object allowDrag = rp.ViewState["AllowDrag"];
				return (allowDrag != null && (bool)allowDrag);
			}
      // Writes into the owner's ViewState, so the value is shared with anything else reading the
      // "AllowDrag" key there.
      set {rp.ViewState["AllowDrag"] = value;}
    }

    public bool AllowDrop {
			get {
				// Same pattern as AllowDrag, under the "AllowDrop" key: absent means false.
				object allowDrop = rp.ViewState["AllowDrop"];
				return (allowDrop != null && (bool)allowDrop);
			}
      set {rp.ViewState["AllowDrop"] = value;}
    }

    public string DisabledClass {
      get {return disabledClass;}
      set {disabledClass = value;}
    }

    public string NodeEditClass {
      get {return nodeEditClass;}
      set {nodeEditClass = value;}
    }
   
    public string IslandClass {
      get {return islandClass;}
      set {islandClass = value;}
    }
   
    public string NodeClass {
      get {return nodeClass;}
      set {nodeClass = value;}
    }

    public string RootNodeClass {
      get {return rootNodeClass;}
      set {rootNodeClass = value;}
    }

    public string ParentNodeClass {
      get {return parentNodeClass;}
      set {parentNodeClass = value;}
    }

    public string LeafNodeClass {
      get {return leafNodeClass;}
      set {leafNodeClass = value;}
    }

    public string SelectedNodeClass {
      get {return selectedNodeClass;}
      set {selectedNodeClass = value;}
    }

    public string HoverNodeClass {
      get {return hoverNodeClass;}
      set {hoverNodeClass = value;}
    }

    public Style NodeEditStyle {
      get {
        if (nodeEditStyle == null) {								
          nodeEditStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					// If the owner is not yet tracking when this first runs, the style is created
					// untracked and later reads do not start tracking it.
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)nodeEditStyle).TrackViewState();
				}
        return nodeEditStyle;
      }
    }
    /// <summary>
    /// Lets callers check for an edit style without creating one through the getter.
    /// </summary>
    public bool HasNodeEditStyle {
      get {return (nodeEditStyle != null);}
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

    public Style NodeStyle {
      get {
        if (nodeStyle == null) {								
          nodeStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					// Only the first read creates the style; later reads return the same instance,
					// so changes made through it are kept.
					if (((IStateManager)rp).IsTrackingViewState)
            ((IStateManager)nodeStyle).TrackViewState();
				}
        return nodeStyle;
      }
    }
    public bool HasNodeStyle {
      get {return (nodeStyle != null);}
    }

    public Style RootNodeStyle {
      get {
        if (rootNodeStyle == null) {								
          rootNodeStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)rootNodeStyle).TrackViewState();
				}
        return rootNodeStyle;
      }
    }
    public bool HasRootNodeStyle {
      get {return (rootNodeStyle != null);}
    }

    public Style ParentNodeStyle {
      get {
        if (parentNodeStyle == null) {								
          parentNodeStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)parentNodeStyle).TrackViewState();
				}
        return parentNodeStyle;
      }
    }
    public bool HasParentNodeStyle {
      get {return (parentNodeStyle != null);}
    }

    public Style LeafNodeStyle {
      get {
        if (leafNodeStyle == null) {								
          leafNodeStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)leafNodeStyle).TrackViewState();
				}
        return leafNodeStyle;
      }
    }
    public bool HasLeafNodeStyle {
      get {return (leafNodeStyle != null);}
    }

    public Style HoverNodeStyle {
      get {
        if (hoverNodeStyle == null) {								
          hoverNodeStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)hoverNodeStyle).TrackViewState();
				}
        return hoverNodeStyle;
      }
    }
    public bool HasHoverNodeStyle {
      get {return (hoverNodeStyle != null);}
    }

    /// <summary>
    /// Same lazy creation as the other styles; HasSelectedNodeStyle stays false until this getter
    /// is read.
    /// </summary>
    public Style SelectedNodeStyle {
      get {
        if (selectedNodeStyle == null) {								
          selectedNodeStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					if (((IStateManager)rp).IsTrackingViewState)
						((IStateManager)selectedNodeStyle).TrackViewState();
				}
        return selectedNodeStyle;
      }
    }
    public bool HasSelectedNodeStyle {
      get {return (selectedNodeStyle != null);}
    }
  }
}
