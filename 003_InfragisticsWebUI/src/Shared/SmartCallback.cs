namespace Infragistics.WebUI.Shared
{
	using System.Collections;
	using System.Collections.Specialized;
	using System.IO;
	using System.Text;
	using System.Web;
	using System.Web.UI;

	/// <summary>
	/// A control that renders a part of itself for a smart callback, from the values the callback
	/// sent.
	/// </summary>
	public interface ISmartCallbackRender
	{
		StringWriter Render(Hashtable context);
	}

	/// <summary>
	/// One smart callback: the values sent by the client (the callback parameter, as
	/// "name=value&amp;..." URL-encoded pairs) and the controls to render for it. Each registered
	/// control is a Triplet of control, its values and, after rendering, its output.
	/// </summary>
	public class SmartCallback
	{
		private ArrayList registeredControls = new ArrayList();

		private SmartCallback() { }

		public ArrayList RegisteredControls { get { return registeredControls; } }

		public static SmartCallback CreateSmartCallback(string eventArgument, Page page, Control control)
		{
			SmartCallback cb = new SmartCallback();
			Hashtable context = new Hashtable();
			NameValueCollection values = HttpUtility.ParseQueryString(eventArgument ?? string.Empty);
			foreach (string key in values.AllKeys)
				if (key != null)
					context[key] = values[key];
			cb.registeredControls.Add(new Triplet(control, context, null));
			return cb;
		}

		/// <summary>
		/// The response text: each rendered control's output inside a div named by its client id.
		/// </summary>
		public string EmitResponse()
		{
			StringBuilder sb = new StringBuilder();
			foreach (Triplet t in registeredControls)
			{
				Control c = (Control)t.First;
				sb.Append("<div id=\"").Append(c.ClientID).Append("_cb\">");
				if (t.Third != null)
					sb.Append(t.Third.ToString());
				sb.Append("</div>");
			}
			return sb.ToString();
		}
	}
}
