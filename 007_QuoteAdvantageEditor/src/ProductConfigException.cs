using System;

namespace QuoteAdvantageEditor
{
	/// <summary>
	/// Custom exception object for product configuration.
	/// </summary>
	public class ProductConfigException : ApplicationException
	{
		#region private declares.

		/// <summary>
		/// These context fields stay at their defaults unless the thrower sets them; the
		/// constructors only pass along the message and the inner exception.
		/// </summary>
		private QuoteDetail objOwningProduct = null;
		private QuoteDetail objMisconfiguredItem = null;
		/// <summary>
		/// The category id defaults to empty rather than null, so readers can compare it without a
		/// null check.
		/// </summary>
		private string strCategoryId = "";

		#endregion

		#region Properties

		/// <summary>
		/// This is the category id where the problem occurred.
		/// </summary>
		public string CategoryId
		{
			get { return strCategoryId; }
			set { strCategoryId = value; }
		}

		/// <summary>
		/// This is the product that contains the line item that has the problem.
		/// </summary>
		public QuoteDetail OwningProduct
		{
			get { return objOwningProduct; }
			set { objOwningProduct = value; }
		}

		/// <summary>
		/// This is the quote detail of the line item where the problem occurred.
		/// </summary>
		public QuoteDetail MisconfiguredItem
		{
			get { return objMisconfiguredItem; }
			set { objMisconfiguredItem = value; }
		}

		#endregion
		
		#region Methods.

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="strMessage"></param>
		public ProductConfigException(string strMessage) : base(strMessage)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="strMessage"></param>
		/// <param name="innerException"></param>
		public ProductConfigException(string strMessage, Exception innerException) : base (strMessage, innerException)
		{
		}

		#endregion	// Methods
	} // class
} // namespace
