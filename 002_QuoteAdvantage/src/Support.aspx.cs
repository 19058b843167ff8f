/*
 * Shows a support page that, on first load, fills three labels with the version numbers of the
 * application assembly and two Infragistics assemblies. FindVersion loads each assembly by name
 * through reflection and reads its version. Any failure to load becomes a warning string, so the
 * page still renders. Of the many declared controls, only those three labels get text from this
 * class.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Net.NetworkInformation;

namespace QuoteAdvantage
{
  public class Support : System.Web.UI.Page
  {
    protected System.Web.UI.WebControls.Label lblProductName;
    protected System.Web.UI.WebControls.Label Label5;
    protected System.Web.UI.WebControls.Label lblInfragistics1;
    protected System.Web.UI.WebControls.Label lblInfragistics2;
    protected System.Web.UI.WebControls.Label lblAssemblyName4;
    protected System.Web.UI.WebControls.Label lblXheo;
    protected System.Web.UI.WebControls.HyperLink lnkErrorFreeOrders;
    protected System.Web.UI.WebControls.Label Label10;
    protected System.Web.UI.WebControls.Label lblXheoDLLName;
    protected System.Web.UI.WebControls.Label lblQuoteAdvantageVersion;
    protected System.Web.UI.WebControls.Label lblQuoteAdvantage;
    protected System.Web.UI.WebControls.Label lblInfragisticsShared;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.Label organizationLabel;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label Label7;
    protected System.Web.UI.WebControls.Label Label11;
    protected System.Web.UI.WebControls.Label serialNumberLabel;
    protected System.Web.UI.WebControls.Label Label13;
    protected System.Web.UI.WebControls.Label licensedUsersLabel;
    protected System.Web.UI.WebControls.Label activatedLabel;
    protected System.Web.UI.WebControls.Panel purchasedPanel;
    protected System.Web.UI.WebControls.Label Label6;
    protected System.Web.UI.WebControls.Label durationLabel;
    protected System.Web.UI.WebControls.Label Label8;
    protected System.Web.UI.WebControls.Label Label14;
    protected System.Web.UI.WebControls.Label Label15;
    protected System.Web.UI.WebControls.Label startedLabel;
    protected System.Web.UI.WebControls.Label Label16;
    protected System.Web.UI.WebControls.Label expirationLabel;
    protected System.Web.UI.WebControls.Label trialLabel;
    protected System.Web.UI.WebControls.Panel trialPanel;
    protected System.Web.UI.WebControls.Label lblLicensingErrorDetails;
    protected System.Web.UI.WebControls.Label lblCopyrightNotice;
    protected System.Web.UI.WebControls.Label lblLicensing;
    protected System.Web.UI.WebControls.Label lblSupportPage;

    private void Page_Load(object sender, System.EventArgs e)
    {
      // On postback the labels are not refilled and keep their earlier text only through view
      // state.
      if(!IsPostBack)
      {
        // Load all the assembly names into properties here.
        this.lblQuoteAdvantageVersion.Text = this.FindVersion("QuoteAdvantage");
        // Assembly.Load with a simple name like this must resolve in the application's load
        // context; otherwise FindVersion returns the warning text.
        this.lblInfragistics1.Text = this.FindVersion("Infragistics.WebUI.Shared.v6.1");
        this.lblInfragistics2.Text = this.FindVersion("Infragistics.WebUI.UltraWebNavigator.v6.1");
      }
    }

    private string FindVersion(string strAssemblyName)
    {
      string strVersion;
      System.Reflection.Assembly objAssembly = null;
      try
      {
        // Assembly.Load throws, for example FileNotFoundException, when the assembly cannot be
        // found or loaded; the catch below turns any such exception into text.
        objAssembly = System.Reflection.Assembly.Load(strAssemblyName);
        strVersion = objAssembly.GetName().Version.ToString();
      }
      catch(Exception)
      {
        // This text is shown in place of a version number, so one missing assembly does not stop
        // the page from loading.
        strVersion = "Warning - Missing Assembly";
      }

      return strVersion;
    }

    #region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run here so that Page_Load is attached before the Load event
		/// fires.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
      this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
