namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Represents an unknown node, such as &lt;xyz&gt;...&lt;/xyz&gt;.
	/// </summary>
	internal class NodeUnknown : NodeBase
	{
	}
}
