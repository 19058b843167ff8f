using System;
using System.Web.UI.WebControls;

namespace QuoteAdvantage
{
  /// <summary>
  /// This web form is used to display an unhandled error to the user.
  /// </summary>
	public class QuoteAdvantageError : System.Web.UI.Page
	{ 
    protected System.Web.UI.WebControls.LinkButton lnkReturn;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label lblProductName;
    
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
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
      this.lnkReturn.Click += new System.EventHandler(this.lnkReturn_Click);
      this.Load += new System.EventHandler(this.Page_Load);

    }
		#endregion

    /// <summary>
    /// Returns the user to the quote editor, passing this page's QuoteId on as oId. If QuoteId is
    /// absent, the null concatenates as an empty string, so oId is sent empty.
    /// </summary>
    private void lnkReturn_Click(object sender, System.EventArgs e)
    {
      string strQuoteId = Request.QueryString["QuoteId"];
      Response.Redirect("CustomizeQuote.aspx?oId=" + strQuoteId);
    }
	}
}
