using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace QuoteAdvantage
{
	/// <summary>
	/// Summary description for NoCustomization.
	/// </summary>
	public class NoCustomization : System.Web.UI.Page
	{
        protected System.Web.UI.WebControls.LinkButton lnkReturn;
        protected System.Web.UI.WebControls.Label lblProductName;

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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.lnkReturn.Click += new System.EventHandler(this.lnkReturn_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
        /// <summary>
        /// Event handler for the Page_load event.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {


        }

        private void lnkReturn_Click(object sender, System.EventArgs e)
        {
            // Null when the QuoteId parameter is absent.
            string strQuoteId = Request.QueryString["QuoteId"];

            // CustomizeQuote reads oId when id is absent. Without QuoteId the link ends in "oId=",
            // which arrives as an empty string rather than null, so the TestQuoteId fallback does
            // not apply.
            Response.Redirect("CustomizeQuote.aspx?oId=" + strQuoteId );

        }
	
}
}
