/*
 * Converts between plain decimal amounts and CrmSdk.CrmMoney objects, in both directions.
 */
using System;

namespace QuoteAdvantage
{
	/// <summary>
	/// Summary description for CrmClass.
	/// </summary>
	public class CrmClass
	{
		public CrmClass()
		{
		}
	
		// common functions
		public Decimal GetDecimalValue (QuoteAdvantage.CrmSdk.CrmMoney objField)
		{
			decimal d = 0;

			// A null money field yields zero rather than an exception.
			if (objField != null)
			{
				d = (Decimal) objField.Value;
			}
	
			return d;
		}

		public QuoteAdvantage.CrmSdk.CrmMoney GetCrmMoneyValue (Decimal nValue)
		{
			// Each call returns a new CrmMoney with only Value set.
			QuoteAdvantage.CrmSdk.CrmMoney objCrmMoney = new QuoteAdvantage.CrmSdk.CrmMoney();

			objCrmMoney.Value = nValue;

			return objCrmMoney;
		}
	}
}
