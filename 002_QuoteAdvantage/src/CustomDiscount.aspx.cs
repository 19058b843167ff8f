/*
 * Lets a user set one discount for a whole quote, as a percentage or as a target price, and keeps
 * the two fields consistent. RefreshView works out which field was edited by comparing the posted
 * target price with a hidden baseline from the previous render, then derives the other field from
 * it. Saving discounts items with ProductTypeCode 3 at no more than 20 percent. It then gives the
 * other discountable items the percentage that makes up the rest of the currency amount, writes
 * every line item through eng and redirects to the quote page.
 */
namespace QuoteAdvantage
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Summary description for CustomDiscount.
	/// </summary>
	public partial class CustomDiscount : System.Web.UI.Page
	{
		protected Guid guidQuoteId = Guid.Empty;
		protected  Engine eng = null;
		protected Quote objQuote = null;
		protected QuoteDetail objParentItem = null;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label lblQuoteTotal;
		protected System.Web.UI.WebControls.TextBox txtPercentageDiscount;
		protected System.Web.UI.WebControls.TextBox txtTargetPrice;
		protected System.Web.UI.WebControls.Label lblQuoteTotalValue;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button btnUpdateValues;
		protected System.Web.UI.WebControls.LinkButton lnkCancel;
		protected System.Web.UI.WebControls.LinkButton lnkSave;
		protected string strDiscountPriceLabel;
		protected string strListPriceLabel;
		protected string strValidationProblems;

		protected string strCurrencySymbol;
		protected int nCurrencyFormatCode;
		protected Organization objOrganization = null;

		protected System.Resources.ResourceManager m_mgrResource = null;

		protected string m_strCloseUrl = "";
		/// <summary>
		/// Hidden copies of the two editable fields as last rendered; RefreshView treats a target
		/// price that differs from txtInitialTargetPrice as the user's edit, so both must be
		/// rewritten after every recalculation.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden txtInitialDiscount;
		protected System.Web.UI.HtmlControls.HtmlInputHidden txtInitialTargetPrice;
		protected string strRootCategoryId = "";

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
			this.lnkCancel.Click += new System.EventHandler(this.lnkCancel_Click);
			this.lnkSave.Click += new System.EventHandler(this.lnkSave_Click);
			this.btnUpdateValues.Click += new System.EventHandler(this.btnUpdateValues_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void LoadResources()
		{
			lnkCancel.Text = m_mgrResource.GetString("cmdCancel");
			lnkSave.Text = m_mgrResource.GetString("cmdSave");

			objOrganization = eng.LoadOrganization();
			strCurrencySymbol = objOrganization.CurrencySymbol;
			nCurrencyFormatCode = objOrganization.CurrencyFormatCode;
		}

		private void SetControlValues()
		{
			decimal nTotalValue = objQuote.CalculateNonDiscountPrice();
			lblQuoteTotalValue.Text = nTotalValue.ToString("0.00");
			txtTargetPrice.Text = objQuote.CalculatePrice().ToString("0.00");

			RefreshView();

			txtInitialDiscount.Value = txtPercentageDiscount.Text;
			txtInitialTargetPrice.Value = txtTargetPrice.Text;
		}

		private void RefreshView()
		{
			//true if they updated the % discount, false if they updated the target price
			bool bUpdatePercentDiscount = true;

			decimal nTotalValue = objQuote.CalculateNonDiscountPrice();
			// Both fields lose surrounding spaces and any $ or % sign so Convert.ToDecimal can
			// parse them.
			txtPercentageDiscount.Text = txtPercentageDiscount.Text.Trim().Replace("$", "");
			txtPercentageDiscount.Text = txtPercentageDiscount.Text.Replace("%", "");
			
			txtTargetPrice.Text = txtTargetPrice.Text.Trim().Replace("$", "");
			txtTargetPrice.Text = txtTargetPrice.Text.Replace("%", "");

			if (txtTargetPrice.Text != "")  //if there is a target price
			{
				// The percentage wins unless there is a target price and either the percentage is
				// blank or the target differs from its baseline; an empty target therefore always
				// leads to the percentage path.
				if ((txtPercentageDiscount.Text.Trim() == "") || (txtTargetPrice.Text != txtInitialTargetPrice.Value))  //if the % discount price is blank, the user updated the target price
				{
					bUpdatePercentDiscount = false;
				}
			}

			if (bUpdatePercentDiscount)
			{
				decimal nPercentDiscount = Convert.ToDecimal(txtPercentageDiscount.Text);
				// For example a total of 200 and 15 percent gives (1 - 0.15) * 200 = 170.00.
				decimal nTargetPrice = (1 - (nPercentDiscount/100))*nTotalValue;
				txtTargetPrice.Text = nTargetPrice.ToString("0.00");
			}
			else
			{
				decimal nTargetPrice = 0;
				if (txtTargetPrice.Text != "")
				{
					nTargetPrice = Convert.ToDecimal(txtTargetPrice.Text);
				}
				decimal nCalcedPercentDiscount = (1 - (nTargetPrice/nTotalValue))*100;
				txtPercentageDiscount.Text = nCalcedPercentDiscount.ToString("0.000");

				// The percentage is re-read after rounding to three places and the target
				// recomputed from it, so the two fields match: total 300 and target 200 give
				// 33.333, and the target becomes 200.00 again.
				nCalcedPercentDiscount = Convert.ToDecimal(txtPercentageDiscount.Text);
				nTargetPrice = (1 - (nCalcedPercentDiscount/100))*nTotalValue;
				txtTargetPrice.Text = nTargetPrice.ToString("0.00");
			}
		}

		private void btnUpdateValues_Click(object sender, System.EventArgs e)
		{
			RefreshView();
			txtInitialDiscount.Value = txtPercentageDiscount.Text;
			txtInitialTargetPrice.Value = txtTargetPrice.Text;
		}

		private void RedirectToQuote()
		{
			m_strCloseUrl = "CustomizeQuote.aspx?id={" + guidQuoteId.ToString() + "}&oType=1084&security=852407&tabSet=ConfiguratorArea&CategoryId=" + strRootCategoryId;
			Response.Redirect(m_strCloseUrl);
		}

		private void lnkSave_Click(object sender, System.EventArgs e)
		{
			RefreshView();

			decimal nTotalPrice = Convert.ToDecimal(lblQuoteTotalValue.Text);
			decimal nTargetPrice = Convert.ToDecimal(txtTargetPrice.Text);
			decimal nTotalDiscount = Convert.ToDecimal(txtPercentageDiscount.Text);

			// From here the overall discount is carried as a currency amount, list total minus
			// target, so it can be split between labor and regular items.
			decimal nTotalDiscountAmount = nTotalPrice - nTargetPrice;

			//remove any existing discounts
			RemoveDiscounts();

			decimal nLaborDiscountTotal = this.DiscountLaborItems(nTotalDiscount);

			decimal nRegularItemPrice = this.CalcRegularItemPrice();

			if (nRegularItemPrice > 0)  //if there are regular items
			{
				decimal nDiscountAmountRemaining = nTotalDiscountAmount - nLaborDiscountTotal;
				// The regular percentage is whatever removes the remaining amount from the
				// discountable regular total: target 800 on 1000, labor 250 discounted by 50,
				// regular 600 left to remove 150, gives (1 - 450/600) * 100 = 25.000.
				decimal nNewPercentDiscount = (1 - (nRegularItemPrice - nDiscountAmountRemaining)/nRegularItemPrice)*100;
				nNewPercentDiscount = System.Math.Round(nNewPercentDiscount, 3);
				this.DiscountRegularItems(nNewPercentDiscount);
			}

			SaveQuote();
			//redirect back to customize quote page
			RedirectToQuote();
		}

		private void lnkCancel_Click(object sender, System.EventArgs e)
		{
			//redirect back to customize quote page
			RedirectToQuote();
		}

		/// <summary>
		/// Every line item gets ApplyPercentageMultiplier(1) before any new discount is set,
		/// including items the later passes skip.
		/// </summary>
		private void RemoveDiscounts()
		{
			foreach (QuoteDetail objQuoteDetail in objQuote.LineItems)
			{
				objQuoteDetail.ApplyPercentageMultiplier(1);
			}
		}

		//returns the total of the labor discount amount
		private decimal DiscountLaborItems(decimal nPercentageDiscount)
		{
			decimal nDiscountAmount = 0;
			// Labor items never get more than 20 percent: a requested 35 percent discounts them at
			// 20, and lnkSave raises the regular items' percentage to cover the difference.
			if (nPercentageDiscount > 20)
			{
				nPercentageDiscount = 20;
			}

			//apply the new discount
			foreach (QuoteDetail objQuoteDetail in objQuote.LineItems)
			{
				//only adjust labor items
				if (objQuoteDetail.ProductTypeCode == 3)
				{
					if (objQuoteDetail.AllowDiscounting)
					{
						AdjustDiscount(objQuoteDetail, (1-(nPercentageDiscount/100)));
						nDiscountAmount = nDiscountAmount + objQuoteDetail.ManualDiscountAmount;
					}
				}
			}

			return nDiscountAmount;
		}

		/// <summary>
		/// Sums PricePerUnit times Quantity over exactly the items DiscountRegularItems changes,
		/// discountable ones whose ProductTypeCode is not 3, so the percentage computed from it
		/// lands on those items.
		/// </summary>
		private decimal CalcRegularItemPrice()
		{
			decimal nTotal = 0;
			foreach (QuoteDetail objQuoteDetail in objQuote.LineItems)
			{
				//skip labor items
				if (objQuoteDetail.ProductTypeCode != 3)
				{
					if (objQuoteDetail.AllowDiscounting)
					{
						nTotal = nTotal + (objQuoteDetail.PricePerUnit * objQuoteDetail.Quantity);
					}
				}
			}
			return nTotal;
		}

		private void DiscountRegularItems(decimal nPercentageDiscount)
		{
			//apply the new discount
			foreach (QuoteDetail objQuoteDetail in objQuote.LineItems)
			{
				//skip labor items
				if (objQuoteDetail.ProductTypeCode != 3)
				{
					if (objQuoteDetail.AllowDiscounting)
					{
						AdjustDiscount(objQuoteDetail, (1-(nPercentageDiscount/100)));
					}
				}
			}
		}


		/// <summary>
		/// Adjust discounting for fixed price items
		/// </summary>
		public void AdjustDiscount(QuoteDetail objItem, decimal nDiscountPercent)
		{
			// The second argument is the fraction of price kept, not a percentage: unit price 50,
			// quantity 4 and 0.85 give 200, a discounted 170 and a ManualDiscountAmount of 30 that
			// replaces any earlier value.
			objItem.ManualDiscountAmount = 0;

			decimal nItemPrice = objItem.PricePerUnit * objItem.Quantity;
			decimal nDiscountedPrice = nItemPrice * nDiscountPercent;
			objItem.ManualDiscountAmount = nItemPrice - nDiscountedPrice;
		}

		private void SaveQuote()
		{
			//save all the parameters
			foreach (QuoteDetail objQuoteDetail in objQuote.LineItems)
			{
				eng.UpdateQuoteDetail(objQuoteDetail);
			}
		}


	}
}
