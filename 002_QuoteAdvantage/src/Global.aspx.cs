using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;

namespace QuoteAdvantage
{
	/// <summary>
	/// Summary description for Global.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Global()
		{
			InitializeComponent();
		}	

		protected void Application_Start(Object sender, EventArgs e)
		{

		}
 
		protected void Session_Start(Object sender, EventArgs e)
		{

		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Sets the thread's culture from the browser's first language. A request without a
		/// language, or with one the runtime does not know, keeps the default culture.
		/// </summary>
		internal static void SetCulture(HttpRequest request)
		{
			if (request.UserLanguages == null || request.UserLanguages.Length == 0)
				return;
			// An unknown language tag throws ArgumentException, which is ignored. If only the
			// second assignment fails, the formatting culture has already changed.
			try
			{
				// CreateSpecificCulture widens a neutral tag such as "fr" to a specific culture,
				// which number, date and currency formatting need.
				System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(request.UserLanguages[0]);
				// The UI culture picks which strings resources the ResourceManager returns.
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(request.UserLanguages[0]);
			}
			catch (ArgumentException)
			{
			}
		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_Error(Object sender, EventArgs e)
		{

		}

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}
			
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}
		#endregion
}
}
