namespace Infragistics.WebUI.Design
{
	using System;

	/// <summary>
	/// The XML namespace the page editor's IntelliSense uses for a control's markup.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		public IntellisenseTargetNamespaceAttribute(string targetNamespace) { }
	}

	/// <summary>
	/// The arguments a client-side event handler receives, e.g. "treeId, nodeId", shown by the
	/// client-side event editor.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		public ClientSideEventArgumentsAttribute(string arguments) { }
	}
}

namespace Infragistics.WebUI.Shared
{
	using System;

	/// <summary>
	/// Names the server method raised when the marked property changes on the client.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class LinkedEventAttribute : Attribute
	{
		public LinkedEventAttribute(string eventName) { }
	}
}
