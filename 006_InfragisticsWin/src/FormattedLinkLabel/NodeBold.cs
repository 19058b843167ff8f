/*
 * Resolves the bold part of a b element's appearance and reports "b" as its element name.
 */
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Represents the &lt;B&gt; node.
	/// </summary>
	internal class NodeBold : NodeInline
	{
		#region Statics

		public const string XML_ELEMENT_NAME = "b";

		#endregion

		#region ResolveSelfAppearance 

		protected override void ResolveSelfAppearance(ref AppearanceData appData,
			ref ResolveAppearanceContext info)
		{
			// Bold is set only while the flag is still open; the XOR then clears that bit, since
			// it was just tested as set.
			if ( ( AppearancePropFlags.FontBold & info.flags ) != 0 )
			{
				appData.FontData.Bold = DefaultableBoolean.True;
				//clear flag
				info.flags ^= AppearancePropFlags.FontBold;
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
