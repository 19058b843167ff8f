namespace QuoteAdvantage
{
	using System;
	using System.Resources;

	/// <summary>
	///		Page_Load of CustomizeItem (wired in its InitializeComponent).
	/// </summary>
	public partial class CustomizeItem
	{
		/// <summary>
		/// Loads the quote and the line named by QuoteId and QuoteDetailId, and the rule file of
		/// that line, then builds one list per category on every request (the lists are dynamic
		/// controls). The saved selections and price are shown on the first request only. A line
		/// without a rule file goes to NoCustomization.aspx.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			guidQuoteId = new Guid(Request.QueryString["QuoteId"]);
			guidQuoteDetailId = new Guid(Request.QueryString["QuoteDetailId"]);
			if (Request.QueryString["CategoryId"] != null)
			{
				strRootCategoryId = Request.QueryString["CategoryId"];
			}

			// Sets up the thread's culture based upon the user's language
			Global.SetCulture(Request);

			m_mgrResource = new ResourceManager("QuoteAdvantage.strings", typeof(CustomizeItem).Assembly);

			eng = new Engine(Trace, m_mgrResource);
			objQuote = eng.LoadQuote(guidQuoteId);
			objParentItem = objQuote.FindQuoteDetail(guidQuoteDetailId);

			LoadResources();
			lblProductName.Text = lblProductName.Text + " " + objParentItem.Name;

			nodeCategoryRoot = eng.LoadCategoryList(objParentItem);
			if (nodeCategoryRoot == null)
			{
				Response.Redirect("NoCustomization.aspx?QuoteId=" + guidQuoteId);
				return;
			}

			BuildControlList(nodeCategoryRoot);

			lblConfigWarning.Visible = false;

			if (!IsPostBack)
			{
				SetControlValues();
				UpdateReadOnlyPrice();
			}
		}
	}
}
