using System;
using Microsoft.Win32;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Shared;
using System.Security.Permissions;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Represents the &lt;A&gt; anchor node.
	/// </summary>
	internal class NodeAnchor : NodeInline
	{


		/// <summary>
		/// The lowercase tag name this node is written and matched as in the markup.
		/// </summary>
		public const string XML_ELEMENT_NAME = "a";



		#region XmlElementName 

		public override string XmlElementName
		{
			get
			{
				return XML_ELEMENT_NAME;
			}
		}

		#endregion XmlElementName 

		#region GetAttributes 

		/// <summary>
		/// Appends href only when one was set, so an anchor without a target serializes as a bare a
		/// tag.
		/// </summary>
		public override void GetAttributes(StringBuilder sb)
		{
			base.GetAttributes (sb);
			if (href != null)
				Parser.AppendAttribute(sb, "href", href, true);
		}

		#endregion GetAttributes 

		#region HRef

		public string HRef
		{
			get
			{
				return href;
			}
			set
			{
				href = value;
			}
		}

		#endregion HRef

		#region ResolveSelfAppearance 

		protected override void ResolveSelfAppearance(ref AppearanceData appData,
			ref ResolveAppearanceContext info)
		{
			// Loads the browser link colours and underline setting once per process; every later
			// anchor reuses the static values.
			GetRegistrySettings();

			//check to see if this ancor is the current one (has mousedown)
			if (info.UIStateInfo != null)
			{
				// Each context resolved here can claim properties first, so the order active,
				// hovered, visited, then plain link sets precedence: earlier states win.
				if (info.UIStateInfo.IsMouseDownOnNode(this))
				{
					info.context = ResolveAppearanceContext.Context.LinkActive;
					info.Owner.ResolveAppearance(ref appData, ref info);
				}

                //check to see if this ancor is the hot tracked one (has mouse hover)
                if ( info.UIStateInfo.IsNodeHotTracked(this) )
                {
                    // ensure that links are supported
                    if ( info.Owner.AreLinksSupported )
                    {
                        // resolve the hover appearance first so that its settings
                        // take precedence over the default hover color
                        info.context = ResolveAppearanceContext.Context.LinkHovered;
                        info.Owner.ResolveAppearance(ref appData, ref info);

                        // Applies the hover colour only if no appearance claimed the fore colour;
                        // COLOR_LINK_HOVER may be empty when the registry has no value.
                        info.ResolveDefaultForeColor(ref appData, COLOR_LINK_HOVER);

                        //make the cursor hand
                        if ( ( AppearancePropFlags.Cursor & info.flags ) != 0 &&
                             info.Owner.IsEnabled )
                        {
                            // A hand cursor is set only for an enabled owner, and the flag is
                            // cleared so outer nodes do not override it.
                            appData.Cursor = System.Windows.Forms.Cursors.Hand;
                            //clear flag
                            info.flags ^= AppearancePropFlags.Cursor;
                        }
                    }
                }
			}

			// see if this anchor has been visited
			if (info.Owner.IsLinkVisited(this))
			{
				info.context = ResolveAppearanceContext.Context.LinkVisited;
				info.Owner.ResolveAppearance(ref appData, ref info);

				info.ResolveDefaultForeColor(ref appData, COLOR_LINK_VISITED);
			}

			//now resolve link appearance
			info.context = ResolveAppearanceContext.Context.Link;
			info.Owner.ResolveAppearance(ref appData, ref info);

			info.ResolveDefaultForeColor(ref appData, COLOR_LINK);

			// Underlining is decided only if no earlier appearance already claimed the underline
			// flag.
			if ( ( AppearancePropFlags.FontUnderline & info.flags ) != 0 )
			{
				DefaultableBoolean underline = DefaultableBoolean.Default;
				LinkRendererInfo li = info.Owner as LinkRendererInfo;
				if(li != null)  
				{
					// The editor setting wins; only when it leaves the value Default does the
					// browser underline setting apply.
					switch(li.Editor.UnderlineLinks)
					{
						case UnderlineLink.Always:
							underline = DefaultableBoolean.True;
							break;
						case UnderlineLink.Never:
							underline = DefaultableBoolean.False;
							break;
						case UnderlineLink.WhenHovered:
							//Get the state of the link (for underlining)
							if ( info.UIStateInfo != null && info.UIStateInfo.IsNodeHotTracked(this) )
								underline = DefaultableBoolean.True;
							else
								underline = DefaultableBoolean.False;
							break;
					}
				}


				//first, check if the flag to use the underlines is set
				if ( DefaultableBoolean.Default == underline && NodeAnchor.ANCHOR_UNDERLINE )
					underline = DefaultableBoolean.True;

				// Default means nothing decided, so the flag stays set for ancestors to resolve.
				if ( DefaultableBoolean.Default != underline )
				{
					appData.FontData.Underline = underline;
					info.flags ^= AppearancePropFlags.FontUnderline;
				}
			}
		}

		#endregion ResolveSelfAppearance 

		#region ReadAttribute 

		public override bool ReadAttribute(string attributeName, string attributeValue)
		{
			// An empty or null value falls through to the base, so an empty href is never stored.
			if (attributeValue != null && attributeValue.Length > 0)
			{
				if ( Parser.StringEquals("href", attributeName, true) )
				{
					HRef = attributeValue;
					return true;
				}
			}
			return base.ReadAttribute(attributeName, attributeValue);
		}

		#endregion ReadAttribute 

		#region ShouldInvalidate 

		/// <summary>
		/// Anchors repaint on press, release, enter and leave because their look depends on active
		/// and hover state.
		/// </summary>
		public override bool ShouldInvalidate(FormattedTextUIStateInfo info, UIElementInputType inputType)
		{
			switch(inputType)
			{
				case UIElementInputType.MouseDownUp:
				case UIElementInputType.MouseEnterLeave:
					return true;
				default:
					return base.ShouldInvalidate(info, inputType);
			}
		}

		#endregion ShouldInvalidate 

		#region HasMouseActionAt 

		public override bool HasMouseActionAt(FormattedTextUIStateInfo info, UIElement elem,MouseEventArgs eventArgs)
		{	
			// Every point over an anchor counts as a mouse action, whatever the position.
			return true; 
		}

		#endregion HasMouseActionAt 

		#region OnClick 

		public override void OnClick(FormattedTextUIStateInfo info, UIElement elem, Point mousePos)
		{	
			if ( info.Owner != null )
			{
				// Descendants are invalidated after the click so their text repaints in the
				// visited colour.
				info.Owner.OnLinkClicked(this);
				//Regardless of the response from OnLinkClicked - we will consider this anchor visited
				info.InvalidateDescendants((NodeBase)this);
			}
		}

		#endregion OnClick 
		
		#region Private Variables

		private string href = null;

		#endregion Private Variables

		#region Misc methods for reading the color and value from the registry

		/// <summary>
		/// Reads a value from the ie's registry
		/// </summary>
		private string GetRegistryValue(RegistryKey registryKey, string path)
		{
			try
			{
				// Any failure, including a null key from a missing registry path, yields null so
				// the caller falls back to a default.
				object val = registryKey.GetValue(path);
				if (val != null)
					return val.ToString();
			}
			catch	//If anything goes wrong, just return null so caller can defaul
			{

			}
			return null;
		}

		/// <summary>
		/// Converts a color from the registry format to a System.Drawing.Color obj
		/// </summary>
		private Color GetColorFromRegVal(string val)
		{
			// Expects "R,G,B" with three decimal parts, such as "0,0,255"; any other shape or a
			// parse failure gives Color.Empty.
			if (val == null || val.Length == 0)
				return Color.Empty;
			try
			{
				//Color value in registry is a string with 3 comma seperated byte values (0-255)
				//to represent R,G, and B
				string[] colorParts = val.Split(new char[]{','});
				if (colorParts != null && colorParts.Length == 3)
				{
					int r = Int32.Parse(colorParts[0]);
					int g = Int32.Parse(colorParts[1]);
					int b = Int32.Parse(colorParts[2]);

					// FromArgb throws for parts outside 0 to 255, which the catch turns into
					// Color.Empty.
					return Color.FromArgb(r,g,b);
				}
			}
			catch	//If anything goes wrong, we will just return a default from caller (a null obj)
			{
			}
			return Color.Empty;
		}

		/// <summary>
		/// Obtains the defaults for the link appearance as stored in the system registry
		/// </summary>
		private void GetRegistrySettings()
		{
			// Runs once; the flag is set even after a failure, so the registry is never read again
			// in this process.
			if (NodeAnchor.DEFAULT_VALUES_INITIALIZED)
				return;
				//Some constants for the link info
				//Same ones as IE uses
			try
			{
				string regPath = null;
				RegistryKey regKey = null;
				regPath = @"Software\Microsoft\Internet Explorer\Settings\";
				regKey = Registry.CurrentUser.OpenSubKey(regPath);
				string colorPath = "Anchor Color" ;
				NodeAnchor.COLOR_LINK = GetColorFromRegVal(GetRegistryValue(regKey, colorPath));
				// Link and visited colours get fixed fallbacks, but the hover colour may stay
				// empty.
				if (NodeAnchor.COLOR_LINK.IsEmpty)
					NodeAnchor.COLOR_LINK = Color.Blue;	//default if nothing else found
				string hoverPath = "Anchor Color Hover";
				NodeAnchor.COLOR_LINK_HOVER = GetColorFromRegVal(GetRegistryValue(regKey, hoverPath));
				string visitedColorPath = "Anchor Color Visited";
				NodeAnchor.COLOR_LINK_VISITED = GetColorFromRegVal(GetRegistryValue(regKey, visitedColorPath));
				if (NodeAnchor.COLOR_LINK_VISITED.IsEmpty)
					NodeAnchor.COLOR_LINK_VISITED = Color.Purple;	//default if nothing else found
				string hoverColorPath = "Use Anchor Hover Color" ;
				NodeAnchor.USE_ANCHOR_HOVER_COLOR = Parser.StringEquals("yes", GetRegistryValue(regKey, hoverColorPath), true);
				if (regKey != null)
				{
					regKey.Close();
					regKey = null;
				}

				//To determine if links are drawn underlined, we have to check a different location of the registry
				regPath = @"Software\Microsoft\Internet Explorer\Main";
				regKey = Registry.CurrentUser.OpenSubKey(regPath);
				string undlnPath =  "Anchor Underline";
				//In this case, we default to underlining!  (only in the case where these cannot be located either)
				NodeAnchor.ANCHOR_UNDERLINE = ! Parser.StringEquals("no", GetRegistryValue(regKey, undlnPath), true);
				if (regKey != null)
				{
					regKey.Close();
					regKey = null;
				}
			}
			catch	//If anything goes wrong, we will just use hard-coded defaults that were decided upon earlier
			{
				
			}
			// Set outside the try so a failed read is not retried on each paint.
			NodeAnchor.DEFAULT_VALUES_INITIALIZED = true;
		}


		#endregion Misc methods for reading the color and value from the registry

		#region Constants

		/// <summary>
		/// Process-wide values shared by all anchors, filled lazily by GetRegistrySettings.
		/// </summary>
		internal static Color COLOR_LINK = Color.Empty;
		internal static Color COLOR_LINK_HOVER = Color.Empty;
		internal static Color COLOR_LINK_VISITED = Color.Empty;
		internal static bool USE_ANCHOR_HOVER_COLOR = false;
		internal static bool ANCHOR_UNDERLINE = false;

		internal static bool DEFAULT_VALUES_INITIALIZED = false;

		#endregion Constants

	}
}
