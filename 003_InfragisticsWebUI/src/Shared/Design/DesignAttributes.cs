namespace Infragistics.WebUI.Design
{
	using System;

	/// <summary>
	/// The XML namespace the page editor's IntelliSense uses for a control's markup.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		private string targetNamespace;

		public IntellisenseTargetNamespaceAttribute(string targetNamespace)
		{
			this.targetNamespace = targetNamespace;
		}

		public string TargetNamespace { get { return targetNamespace; } }
	}

	/// <summary>
	/// The arguments a client-side event handler receives, e.g. "treeId, nodeId", shown by the
	/// client-side event editor.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		private string arguments;

		public ClientSideEventArgumentsAttribute(string arguments)
		{
			this.arguments = arguments;
		}

		public string Arguments { get { return arguments; } }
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
		private string eventName;

		public LinkedEventAttribute(string eventName)
		{
			this.eventName = eventName;
		}

		public string EventName { get { return eventName; } }
	}
}
