using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Text;
using System.Web.UI;
using System.ComponentModel;
using System.Globalization;
using Infragistics.WebUI.WebControls.SmartRenderer;

namespace Infragistics.WebUI.Shared
{
    /// <summary>
    /// A style repository allows multiple controls in a page (potentially just one) to share
    /// one block of style information.  Individual styles are stored, grouped by control but not
    /// segregated, one for each control that requires them. 
    /// 
    /// To facilitate requesters of styles, CSS classes are dynamically created and referenced.
    /// 
    /// One repository is kept per request, and the rendered style block is registered
    /// under a key of the form CacheKey + Index.
    /// </summary>
	public partial class StyleRepository
	{
        /// <summary>
        /// Loose puts braces and rules on separate lines; Compact writes one rule per line.
        /// </summary>
        private enum BlockRenderMode
        {
            Loose = 1,
            Compact = 2
        }
        private BlockRenderMode blockRenderMode = BlockRenderMode.Loose;

        // control-request styles: one list of styles for each control
        private Hashtable controlStyles;
        // Style text included ahead of the generated rules
        private IList blockIncludes;
        // This is the key under which the repository is kept for the current request
        internal static readonly string CacheKey = "igstyle";
        // Per-control counter used to build unique class names
        private Hashtable controlStylesIndex;
        // The controls currently registered with the repository.
        private IList controls;
        // Set once a control has given notice of its prerender stage.
        private bool preRendersUnderway;
        // Once we serve up the style block with the styles already defined, we remember it,
        // so we don't render twice.
        private bool haveStylesRendered;
        // Number of styles handed out, used to size the style block buffer
        private int stylesServed;
        private int timesRendered = 0;
        private Page page = null;

        private delegate void RegisterClientStyleBlockDelegate(string clave, string content);
        // Callback used to register the style block with the client.
        private RegisterClientStyleBlockDelegate registerClientStyles = null;
        // Linked stylesheet URLs
        private ArrayList cssLinks;

        /// <summary>
        /// Private so callers obtain the per-request instance through Create.
        /// </summary>
        private StyleRepository()
        {
            Initialize();
        }

        /// <summary>
        /// Begin service for empty state.
        /// </summary>
        private void Initialize()
        {
            controlStyles = new Hashtable();
            controlStylesIndex = new Hashtable();
            controls = new ArrayList();
            blockIncludes = new ArrayList();
            preRendersUnderway = false;
            haveStylesRendered = false;
            stylesServed = 0;
        }

        /// <summary>
        /// Returns the repository of the current request, creating it and keeping it
        /// in the context items under CacheKey when there is none yet.
		/// </summary>
		public static StyleRepository Create()
		{
            // Outside a request there is no context, so each call returns a new repository that is
            // not shared.
            HttpContext context = HttpContext.Current;
            StyleRepository sr = null;
            if (context != null)
            {
                sr = context.Items[CacheKey] as StyleRepository;
            }
            if (sr == null)
            {
                sr = new StyleRepository();
                if (context != null)
                {
                    context.Items[CacheKey] = sr;
                }
            }
            return sr;
		}
        /// <summary>
        /// Provides an instance to hang styles off of.  Participating control must
        /// call this method AT LEAST ONCE.
        /// </summary>
        /// <param name="participant"></param>
        public void RegisterControl(Control participant)
        {
            if (participant != null)
            {
                // Repeat registration is ignored, so the class name counter of a control is not
                // reset.
                SortedList ccs = (SortedList)controlStyles[participant];
                if (ccs == null)
                {
                    this.controlStylesIndex[participant] = 0;

                    controlStyles[participant] = new SortedList();
                    controls.Add(participant);

                    // The page of the last newly registered control is remembered.
                    page = participant.Page;
                }
            }
        }
        /// <summary>
        /// Unregister a control from the repository.  Failure to do so will mean
        /// that the style block can never be purged.
        /// </summary>
        public void UnregisterControl(Control participant, bool preRenderNotice)
        {
            if (participant != null)
            {
                object l = controlStyles[participant];
                if (l != null)
                {
                    // With prerender notice the control's styles are kept for the block; otherwise
                    // they are dropped at once.
                    if (!preRenderNotice)
                    {
                        controlStyles.Remove(participant);
                        l = null;
                    }
                    else
                    {
                        this.preRendersUnderway = true;
                    }
                    controls.Remove(participant);
                }
                // Runs even for an unknown control, so the last control to give prerender notice
                // can trigger registration.
                EmitStyleBlock(participant, null);
            }
        }
        /// <summary>
        /// Notify us that a control is rendering.  If the style block has not been
        /// rendered yet, it is written to the render stream.
        /// </summary>
        /// <param name="participant"></param>
        public void NotifyOfRender(Control participant, HtmlTextWriter renderSink)
        {
            if (!this.haveStylesRendered)
            {
                EmitStyleBlock(participant, renderSink);
            }
        }

        internal void NotifyOfRender(Control participant, HtmlTextWriter renderSink, bool bDesignTime)
        {
            // The design-time overload clears the rendered flag so the block is written again on
            // each render.
            haveStylesRendered = false;
            EmitStyleBlock(participant, renderSink);
        }

        /// <summary>
        /// Emits the style block when a render sink is given, or once all registered
        /// controls have given prerender notice.  With a render sink, the block is
        /// written there instead of being registered.
        /// </summary>
        /// <param name="participant"></param>
        private void EmitStyleBlock(Control participant, HtmlTextWriter renderSink)
        {
            if (registerClientStyles == null)
            {
                InitializeEmitter(participant);
            }
            // Without a sink, registration waits until prerender notice was given and no
            // registered control remains.
            if (renderSink != null || preRendersUnderway && controls.Count == 0)
            {
                RegisterClientStyleBlock(CacheKey, renderSink);
            }
        }
        /// <summary>
        /// A client will call this for each style it has to register.
        /// Doing so causes this class to register the style and returns the generated
        /// CSS class name for it.
        /// </summary>
        /// <param name="participant"></param>
        /// <param name="style"></param>
        public string AddStyle(Control participant, Style style)
        {
            return AddStyle(participant, style, RankedStyle.Priority.NORMAL);
        }
        /// <summary>
        /// Same as add style except receives a priority number for it. This controls the order in which 
        /// individual style classes are added to the style block. 
        /// </summary>
        /// <param name="participant"></param>
        /// <param name="style"></param>
        /// <param name="priority">0 &lt;= priority &lt;= 1000 </param>
        public string AddStyle(Control participant, Style style, int priority)
        {
            // A new style makes any block already emitted out of date.
            haveStylesRendered = false;
            string rv = string.Empty;
            if (participant != null)
            {
                // The control must have been registered first, otherwise csl is null and Add
                // throws.
                SortedList csl = controlStyles[participant] as SortedList;
                // Class names combine the hex hash of ClientID and a per-control counter, e.g.
                // "ig_1a2b3c_1", "ig_1a2b3c_2".
                rv = String.Format("ig_{0:x}_{1}", participant.ClientID.GetHashCode(), this.GetNextUniqueStyleIndex(participant));
                RankedStyle keyin = new RankedStyle(style, rv, priority);
                // The sorted list orders a control's styles by RankedStyle, which sets the order
                // of rules in the block.
                csl.Add(keyin, keyin);
                style.internalClass = rv;
            }
            return rv;
        }
        /// <summary>
        /// Same as AddStyle, only checks the control's Style has data, and returns an empty string if it doesn't
        /// and requires the priority to be set otherwise, throws an argument exception if not 0 &lt;= p &lt;= 1000
        /// </summary>
        /// <param name="control"></param>
        /// <param name="style"></param>
        /// <param name="priority"></param>
        /// <returns></returns>
        public string AddStyleFinal(Control control, Style style, int priority)
        {
            // The range is checked here only; the plain AddStyle overloads pass priority on
            // unchecked.
            if (priority < 0 || priority > 1000)
                throw new ArgumentException("The priority in AddStyleFinal should be in range of 0...1000. Value " + priority + " is invalid.");

            if (!Style.IsDataPossible(style, false))
                return string.Empty;

            return AddStyle(control, style, priority);
        }
        /// <summary>
        /// For including actual style text that the style block should emit.
        /// </summary>
        /// <param name="inclusionBuffer"></param>
        public void AddInclusion(string inclusionBuffer)
        {
            this.haveStylesRendered = false;
            this.blockIncludes.Add(inclusionBuffer);
        }

        /// <summary>
        /// Add a CSS stylesheet URL to the style block.  These .css files will be referenced at the beginning of
        /// the style block if feasible.
        /// </summary>
        /// <param name="href">url to css file</param>
        /// <param name="highPriority">If true, this file is inserted towards the end of the list and can override earlier .css 
        /// and in style blocks</param>
        public void AddCssLink(string href, bool highPriority)
        {
            if (href == null || href.Length == 0)
                return;

            // Lowercased so links differing only by case are treated as duplicates and skipped.
            href = href.ToLower(CultureInfo.InvariantCulture);

            if (this.cssLinks == null)
                this.cssLinks = new ArrayList();

            foreach (
                string s in this.cssLinks)
            {
                if (s.Equals(href)) return;
            }

            // High priority goes last so it overrides earlier sheets; others are put in front.
            if (highPriority)
                this.cssLinks.Add(href);
            else
                this.cssLinks.Insert(0, href);
        }

        // These values never get decremented and are used as index to stylesets
        private int GetNextUniqueStyleIndex(Control c)
        {
            stylesServed++;
            // Throws for a control that was never registered, since no counter exists for it.
            int idx = (int)controlStylesIndex[c];
            idx++;
            controlStylesIndex[c] = idx;
            return idx;
        }

        /// <summary>
        /// Retrieve the styleblock representing all the accumulated styles in this repo.
        /// The rules are rendered inside a style element.
        /// </summary>
        /// <returns></returns>

        [
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public StringBuilder GetStyleBlock()
        {
            // Initial capacity guesses about 128 characters per style served.
            StringBuilder builder = new StringBuilder(128 * stylesServed);
            foreach (string s in blockIncludes)
            {
                builder.Append("\r\n");
                builder.Append(s);
            }
            if (this.cssLinks != null)
            {
                // Links are written in list order, after the inclusions and before the style
                // element.
                int i = -1;
                int n = cssLinks.Count;
                while (++i < n)
                {
                    string styleLink = cssLinks[i] as string;
                    if (styleLink != null)
                    {
                        builder.Append("\r\n<link href='").Append(styleLink).Append("' type='text/css' rel='stylesheet' />");
                    }
                }
                if (n > 0)
                {
                    builder.Append("\r\n");
                }
            }

            builder.Append("<style type='text/css'>\r\n");
            Renderer renderer = StyleRendererFactory.GetStyleRenderingService(null, false);

            foreach (Control control in controlStyles.Keys)
            {
                SortedList stylesetlist = controlStyles[control] as SortedList;

                if (stylesetlist != null)
                {
                    for (int i = 0, n = stylesetlist.Count; i < n; i++)
                    {
                        RankedStyle rs = stylesetlist.GetByIndex(i) as RankedStyle;
                        Style styleset = null;
                        if (rs != null)
                        {
                            styleset = rs.Style;
                        }
                        // Empty styles get no rule even though a class name was handed out for
                        // them.
                        if (styleset != null && !styleset.IsEmpty(false))
                        {
                            builder.Append('.');
                            builder.Append(styleset.internalClass);
                            if (this.blockRenderMode == BlockRenderMode.Loose)
                            {
                                builder.Append("\r\n");
                                builder.Append("{");
                                builder.Append("\r\n");
                                builder.Append(renderer.GetStyles(styleset));
                                builder.Append("\r\n");
                                builder.Append("}");
                                builder.Append("\r\n");
                            }
                            else
                            {
                                builder.Append(" { ");
                                builder.Append(renderer.GetStyles(styleset));
                                builder.Append(" }");
                                builder.Append("\r\n");
                            }
                        }
                    }
                }
            }
            builder.Append("</style>\r\n");
            return builder;
        }

        /// <summary>
        /// Register a client style block with the given key while also preventing re-registration
        /// if asked during a later phase of the cycle.
        /// </summary>
        /// <param name="key"></param>
        private void RegisterClientStyleBlock(string key, HtmlTextWriter writer)
        {
            // Stops a second write or registration until a new style or inclusion clears the flag.
            if (this.haveStylesRendered)
                return;

            if (registerClientStyles != null)
            {
                BlockRenderMode existing = this.blockRenderMode;
                // The block is always built compact here; the previous mode is put back
                // afterwards.
                blockRenderMode = BlockRenderMode.Compact;
                StringBuilder sb = GetStyleBlock();
                blockRenderMode = existing;
                if (writer != null)
                {
                    writer.Write(sb.ToString());
                }
                else
                {
                    // Each registration uses a fresh key, "igstyle0", "igstyle1", and so on, so
                    // later blocks do not replace earlier ones.
                    registerClientStyles(key + timesRendered.ToString(), sb.ToString());
                    timesRendered++;
                }
                // Set only when an emitter exists; without one nothing is written and the flag
                // stays clear.
                haveStylesRendered = true;
            }
        }

        internal SortedList GetControlStyles(Control control)
        {
            if (controlStyles != null)
            {
                return controlStyles[control] as SortedList;
            }
            return null;
        }
	}
}
