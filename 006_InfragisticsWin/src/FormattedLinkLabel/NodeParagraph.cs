/*
 * Lays out a p element as a block whose children begin after a blank line, except when nothing
 * precedes it in the layout.
 */
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Represents a Paragraph node.
	/// </summary>
	internal class NodeParagraph : NodeBlock
	{
		#region Statics

		public const string XML_ELEMENT_NAME = "p";

		#endregion

		#region XmlElementName 

		public override string XmlElementName
		{
			get
			{
				return NodeParagraph.XML_ELEMENT_NAME;
			}
		}

		#endregion XmlElementName 

		#region PositionChildNodes 

		protected override void PositionChildNodes(ref PositionElementsInfo info)
		{
			// A paragraph at the very top of the layout with an empty current line adds no gap;
			// otherwise the current line is closed and one empty line is inserted.
			if (info.currLineInfo.Top > info.layoutRect.Top || info.LineHasContent)
			{
				info.FinishCurrentLine();
				info.InsertEmptyLine();
			}
			base.PositionChildNodes(ref info);
		}

		#endregion PositionChildNodes 
	}
}
