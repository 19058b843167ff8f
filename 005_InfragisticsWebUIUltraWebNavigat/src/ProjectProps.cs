/*
 * Holds the generator's project settings: the output HTML file name, the target component and the
 * target browser, with IsMenu classifying the component target. A new instance has no file name,
 * targets HierarchicalTree and uses BrowserTarget.Auto.
 */
namespace Infragistics.WebUI.UltraWebNavigator {
  /// <summary>
  /// Class used internally to return information about the
  /// project settings of the HtmlGenerator.
  /// </summary>
  internal class ProjectProps
  {
    public ProjectProps() {}
    private string htmlFilename = null;
    private ComponentTarget componentTarget = ComponentTarget.HierarchicalTree;
    private BrowserTarget browserTarget = BrowserTarget.Auto;


    public string HtmlFilename {
      get {return htmlFilename;}
      set {htmlFilename = value;}
    }

    public ComponentTarget ComponentTarget {
      get {return componentTarget;}
      set {componentTarget = value;}
    }

    public BrowserTarget BrowserTarget {
      get {return browserTarget;}
      set {browserTarget = value;}
    }

    /// <summary>
    /// True only for HorizontalMenu, VerticalMenu and PopupMenu; any other target, including the
    /// default HierarchicalTree, gives false.
    /// </summary>
    public bool IsMenu(){
      if (this.ComponentTarget == ComponentTarget.HorizontalMenu ||
        this.ComponentTarget == ComponentTarget.VerticalMenu ||
        this.ComponentTarget == ComponentTarget.PopupMenu) return true;
      return false;
    }
  }
}
