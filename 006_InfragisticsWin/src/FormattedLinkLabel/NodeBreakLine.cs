using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Represents a Break Line node.
	/// </summary>
	internal class NodeBreakLine : NodeInline
	{
		#region Statics

		/// <summary>
		/// The lowercase tag name for a line break.
		/// </summary>
		public const string XML_ELEMENT_NAME = "br";

		#endregion

		#region XmlElementName 

		public override string XmlElementName
		{
			get
			{
				return XML_ELEMENT_NAME;
			}
		}

		#endregion XmlElementName 

		#region PositionSelf 

		protected override void PositionSelf(ref PositionElementsInfo info)
		{
			// This will accurately position the br node regardless of whether we're in the first line
			// or not.
			if (info.LineHasContent)
			{
				info.FinishCurrentLine();
			}
			else
			{
				info.InsertEmptyLine();
			}

		}

		#endregion PositionSelf 
	}
}
