namespace QuoteAdvantage
{
	using System;
	using System.Resources;

	/// <summary>
	///		Page_Load of CustomDiscount (wired in its InitializeComponent).
	/// </summary>
	public partial class CustomDiscount
	{
		/// <summary>
		/// Loads the quote named by QuoteId (the CustomDiscountUrl is opened with ?QuoteId=) and
		/// fills the totals on the first request.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			guidQuoteId = new Guid(Request.QueryString["QuoteId"]);
			if (Request.QueryString["CategoryId"] != null)
			{
				strRootCategoryId = Request.QueryString["CategoryId"];
			}

			// Sets up the thread's culture based upon the user's language
			Global.SetCulture(Request);

			m_mgrResource = new ResourceManager("QuoteAdvantage.strings", typeof(CustomDiscount).Assembly);

			eng = new Engine(Trace, m_mgrResource);
			objQuote = eng.LoadQuote(guidQuoteId);

			LoadResources();

			if (!IsPostBack)
			{
				SetControlValues();
			}
		}
	}
}
