namespace Infragistics.WebUI.WebControls
{
	using System;
	using System.Web;
	using System.Web.UI;

	/// <summary>
	/// What the requesting browser is, read once from the request of a control's page. Until
	/// FillValues has run (no page, or design time) every test is false.
	/// </summary>
	public class ClientMachine
	{
		private bool isReady;
		private bool isIE;
		private bool isNetscape;
		private bool isFirefox;
		private int majorVersion;
		private int netscapeVersion;

		public ClientMachine() {}

		public bool IsReady { get { return isReady; } }
		public bool IsIE { get { return isIE; } }
		public bool IsIE5_Plus { get { return isIE && majorVersion >= 5; } }
		public bool IsIE7 { get { return isIE && majorVersion == 7; } }
		public bool IsNetscape { get { return isNetscape; } }
		public bool IsFirefox { get { return isFirefox; } }

		/// <summary>
		/// Netscape version times ten, e.g. 70 for 7.0; 0 for other browsers.
		/// </summary>
		public int NetscapeVersion { get { return netscapeVersion; } }

		public void FillValues(Control control)
		{
			Page page = control == null ? null : control.Page;
			HttpRequest request = null;
			try
			{
				if (page != null)
					request = page.Request;
			}
			catch (HttpException)
			{
			}
			if (request == null || request.Browser == null)
				return;
			HttpBrowserCapabilities b = request.Browser;
			string agent = request.UserAgent ?? string.Empty;
			majorVersion = b.MajorVersion;
			isIE = b.Browser == "IE";
			isFirefox = agent.IndexOf("Firefox", StringComparison.OrdinalIgnoreCase) >= 0;
			isNetscape = b.Browser == "Netscape" || isFirefox;
			if (b.Browser == "Netscape")
				netscapeVersion = (int)Math.Round((b.MajorVersion + b.MinorVersion) * 10);
			isReady = true;
		}
	}
}

namespace Infragistics.Shared
{
	using System.Web.UI;

	/// <summary>
	/// The browser of the request of a control's page, filled at creation.
	/// </summary>
	public class ClientMachine : Infragistics.WebUI.WebControls.ClientMachine
	{
		public ClientMachine(Control control)
		{
			FillValues(control);
		}
	}
}
