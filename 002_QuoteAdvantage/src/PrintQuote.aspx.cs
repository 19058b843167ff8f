/*
 * Builds a printable HTML summary of the quote whose id is in the QuoteId query string and places
 * it in a Literal. Every request sets the culture, creates an Engine with the page trace and
 * string resources, and loads the quote and the organization's currency format. Only the first
 * request wires client script to the Print and Close links. The output is rebuilt on every
 * request, postbacks included: each configurable item gets a priced row, and DisplayLineItem then
 * renders its descendants recursively, returning subtotals that feed one grand total.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using System.Xml;
using System.Web.Security;


namespace QuoteAdvantage
{
  public class PrintQuote : System.Web.UI.Page
  {
    // Controls
    protected System.Web.UI.WebControls.Literal  litPrintOutput;
    protected System.Web.UI.WebControls.LinkButton lnkPrint;
    protected System.Web.UI.WebControls.CheckBox chkShowPrices;
    protected System.Web.UI.WebControls.LinkButton lnkClose;

    //Variable
    private Quote objQuote = null;
		private string m_strQuoteId = "";
    private Engine eng = null;

    // Resource Manager
    protected string strTitleBar;
    protected System.Resources.ResourceManager m_mgrResource;
    
    // Data Formatting
    protected int nCurrencyFormatCode;
    protected string strCurrencySymbol;

    protected string strParentProductCustomHeader1 = "";
    protected string strParentProductCustomHeader2 = "";

    private void Page_Load(object sender, System.EventArgs e)
    {
      if (Trace.IsEnabled)
      {
        Trace.Write("Starting Page Load event.");
      }
      
      // The Guid constructor at LoadQuote throws if this value is absent or not a GUID, so the
      // page can render only with a valid id.
      m_strQuoteId = Request.QueryString["QuoteId"];
      
      if (Trace.IsEnabled)
      {
        Trace.Write("QuoteId=" + m_strQuoteId);
      }

      // Sets up the thread's culture based upon the user's language
      Global.SetCulture(Request);

      // Load Resources
      m_mgrResource = new ResourceManager("QuoteAdvantage.strings", typeof(QuoteAdvantage.CustomizeQuote).Assembly);
      
      // Retrive the Business Logic
      if (Trace.IsEnabled)
      {
        Trace.Write("Initializing Engine"); 
      }
      // The engine must exist before LoadQuote, LoadOrganization and the category lookups in
      // GeneratePrintOutput, which all go through it.
      eng = new Engine(this.Trace, m_mgrResource);
      objQuote = eng.LoadQuote(new Guid(m_strQuoteId));

      // Load data formating metadata
      Organization objOrg = eng.LoadOrganization();
      // These two fields are read by GeneratePrintOutput and DisplayLineItem, so they must be set
      // before output is generated; every amount on the page then uses one format.
      strCurrencySymbol = objOrg.CurrencySymbol;
      nCurrencyFormatCode = objOrg.CurrencyFormatCode;
      
      if (!IsPostBack)
      {
        if (Trace.IsEnabled)
        {
          Trace.Write("Initializing Page...");
        }

        // Format the UI
        LoadResources();

        // Register the javascript functions
        lnkClose.Attributes.Add("onclick", "return onCloseClicked()");
        // Returning the script's result from onclick lets a false result stop the link's postback.
        lnkPrint.Attributes.Add("onclick", "return onPrintClicked()");

        if (Trace.IsEnabled)
        {
          Trace.Write("Page Complete.");
        }
      }

      // This runs outside the IsPostBack check, so a postback from chkShowPrices rebuilds the
      // output with the checkbox's new state.
      GeneratePrintOutput();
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
      chkShowPrices.CheckedChanged += new EventHandler(this.chkShowPrices_CheckedChanged);
      this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

    private void LoadResources()
    {
    }

    private void GeneratePrintOutput()
    {
      decimal decGrandTotal = 0;
      bool bolShowParentProductCategoryNames = false;
      // An absent setting leaves category names off; a present value that Convert.ToBoolean cannot
      // parse as True or False throws.
      if (ConfigurationSettings.AppSettings["ProposalShowParentProductCategoryNames"] != null)
      {
        bolShowParentProductCategoryNames = Convert.ToBoolean(ConfigurationSettings.AppSettings["ProposalShowParentProductCategoryNames"]);
      }
      strTitleBar = "Quote Number: " + objQuote.QuoteNumber;


      System.Text.StringBuilder sb = new System.Text.StringBuilder(1000);

      sb.Append("<br><br>");
      sb.Append("<span class=\"Proposal\">" + System.DateTime.Now.ToLongDateString() + "</span><br>");
      sb.Append("<table border=\"0\" class=\"Proposal\"><br>");
      sb.Append("<tr>");
      sb.Append("<td align=\"right\">Quote Name:</td><td>" + HttpUtility.HtmlEncode(objQuote.Name) + "</td>\r\n");
      sb.Append("</tr>\r\n");

      sb.Append("<tr>");
      sb.Append("<td align=\"right\">Number:</td><td>" + HttpUtility.HtmlEncode(Convert.ToString(objQuote.QuoteNumber)) + "</td>\r\n");
      sb.Append("</tr>\r\n");
      sb.Append("</table><br>");

      sb.Append("<table border=\"0\" class=\"Proposal\">\r\n");

     
      sb.Append("<tr>");      
      sb.Append("<td class=\"ProposalBold\">Item</td>\r\n");
      sb.Append("<td class=\"ProposalBold\">Qty</td>\r\n");
      sb.Append("<td class=\"ProposalBold\">Price</td>\r\n");
      sb.Append("</tr>");

      // Only print out the items that are configurable
      ArrayList objConfigurableItems;
      XmlNode objCategoryListNode;
      decimal decLineItemTotal;

      objConfigurableItems = objQuote.GetConfigurableItems();
      // The category list is loaded once and reused for every item's path lookup in the loop.
      objCategoryListNode = eng.LoadProductCategoryList();
      foreach(QuoteDetail objParent in objConfigurableItems)
      {
        // The discount is taken once per line, not per unit: quantity 3 at 10.00 with a 5.00
        // discount gives 25.00.
        decLineItemTotal = objParent.Quantity * objParent.PricePerUnit - objParent.ManualDiscountAmount;

        // Show the category path of the parent product
        if (bolShowParentProductCategoryNames)
        {
          string strCategoryPath = eng.GetCategoryPath(objParent.CategoryId, objCategoryListNode);
          sb.Append("<tr>");
          sb.Append("<td style=\"font-weight:bold\"> <br/>" + HttpUtility.HtmlEncode(strCategoryPath) + "&nbsp;&nbsp;</td>\r\n");
          sb.Append("<td>&nbsp;</td>\r\n");
          sb.Append("</tr>\r\n");
        }

        sb.Append("<tr>\r\n");  
        sb.Append("<td>" + HttpUtility.HtmlEncode(objParent.Name) + "&nbsp;&nbsp;</td>\r\n");
        // Top-level rows always show quantity and price, whatever chkShowPrices says; only child
        // rows honour it.
        sb.Append("<td>" + objParent.Quantity + "&nbsp;&nbsp;</td>\r\n");
        sb.Append("<td>" + Product.FormatCurrency(decLineItemTotal, nCurrencyFormatCode, strCurrencySymbol) + "</td>\r\n");
       
        sb.Append("</tr>\r\n");
        decGrandTotal += decLineItemTotal;

        ArrayList childItems;
        childItems = objParent.GetChildItemList();
        foreach(QuoteDetail objChild in childItems)
        {
          decimal childTotal;         
          // The first child level is indented 20 px, and each deeper level adds another 20 in
          // DisplayLineItem; the returned value already includes every descendant.
          childTotal = DisplayLineItem(sb, objChild, 20);
          decGrandTotal += childTotal;
        }
        sb.Append("<tr><td></td><td></td></tr>");
      }

      sb.Append("<tr><td></td><td></td></tr>");
      // Display the totals
      sb.Append("<tr><td></td><td align=\"right\">Total:</td><td>" + Product.FormatCurrency(decGrandTotal, nCurrencyFormatCode, strCurrencySymbol) + "</td></tr>");
      
      sb.Append("</table><br><br><br>");

      litPrintOutput.Text = sb.ToString();
    }

    /// <summary>
    /// Appends one indented row for the item to the shared builder, then recurses into its children
    /// in order, so rows appear depth-first. It returns the item's own line total plus all
    /// descendant totals. For example, a child of 2 at 5.00 with a grandchild of 1 at 4.00 less
    /// 1.00 returns 13.00.
    /// </summary>
    protected decimal DisplayLineItem(System.Text.StringBuilder sb, QuoteDetail objParent, int nPadding)
    {
         decimal decTotal = 0;
         decimal decLineItemTotal = objParent.Quantity * objParent.PricePerUnit - objParent.ManualDiscountAmount;
         sb.Append("<tr>");
         sb.Append("<td style=\"padding-left:" + nPadding + "px\">" + HttpUtility.HtmlEncode(objParent.Name) + "&nbsp;&nbsp;</td>\r\n");

         sb.Append("<td>&nbsp;</td>\r\n");

         // The checkbox controls only what is shown; the line total is added to the returned sum
         // either way, so the grand total is the same whether prices are visible or not.
         if (this.chkShowPrices.Checked)
         {
           sb.Append("<td>" + Product.FormatCurrency(decLineItemTotal, nCurrencyFormatCode, strCurrencySymbol) + "</td>\r\n");
         }
         else
         {
            sb.Append("<td>&nbsp;</td>\r\n");
         }

         sb.Append("</tr>");
         decTotal += decLineItemTotal;
         ArrayList childItems;
         childItems = objParent.GetChildItemList();
         foreach(QuoteDetail objChild in childItems)
         {
           decTotal += DisplayLineItem(sb, objChild, nPadding+20);
         }

      return decTotal;
    }

    //To format currency system specific comma's and logic
    protected string CalculateItemPrice(object val)
    {
      // The cast throws if val is not a QuoteDetail. The ".00" format always gives two decimals
      // but no leading zero for amounts under one, so 0.5 becomes ".50", using the current
      // culture's decimal separator.
      QuoteDetail item = (QuoteDetail)val;
      decimal intTotal = item.CalculatePrice();
      return intTotal.ToString(".00");
    }

    /// <summary>
    /// The new checkbox state is read when Page_Load regenerates the output, so this handler needs
    /// no body.
    /// </summary>
    private void chkShowPrices_CheckedChanged(object sender, System.EventArgs e)
    {
    }
	} 
}
