/*
 * Gives text inside an i element italic appearance and reports "i" as its element name.
 */
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Represents the &lt;I&gt; node.
	/// </summary>
	internal class NodeItalics : NodeInline
	{
		#region Statics

		public const string XML_ELEMENT_NAME = "i";

		#endregion

		#region ResolveSelfAppearance 

		protected override void ResolveSelfAppearance(ref AppearanceData appData,
			ref ResolveAppearanceContext info)
		{
			// Only an open italic flag is filled in; clearing it with XOR is sound here because
			// the bit is known to be set.
			if ( ( AppearancePropFlags.FontItalic & info.flags ) != 0 )
			{
				appData.FontData.Italic = DefaultableBoolean.True;
				//clear flag
				info.flags ^= AppearancePropFlags.FontItalic;
			}
		}

		#endregion ResolveSelfAppearance 

		#region XmlElementName 

		public override string XmlElementName
		{
			get
			{
				return XML_ELEMENT_NAME;
			}
		}

		#endregion XmlElementName 
	}
}
