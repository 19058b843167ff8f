/*
 * Defines the exception types and the error value used by the calculation engine. An
 * UltraCalcErrorValue carries an error code, a message and an optional payload object, and its
 * message and display text come from localized resources through UCSR. RaiseException turns a
 * value into a thrown exception. A payload that is an UltraCalcException is rethrown. Otherwise
 * the value is wrapped in an UltraCalcErrorException, whose Value hands it back to the catcher.
 */
using System;

namespace Infragistics.WebUI.CalcEngine
{
	public class UltraCalcException : System.Exception
	{
		public UltraCalcException() : base() {}
		public UltraCalcException(string message) : base(message) {}
		public UltraCalcException(string message, System.Exception innerException) : base(message, innerException ) {}
	}

	public class UltraCalcErrorException : UltraCalcException
	{
		private UltraCalcErrorValue errValue;
		
		public UltraCalcErrorException( UltraCalcErrorValue errorValue ) : base() 
		{
			this.errValue = errorValue;
		}

		public UltraCalcErrorValue Value 
		{
			get 
			{ 
				return this.errValue; 
			}
		}

		/// <summary>
		/// Returns the error value's display text instead of the usual exception type and stack
		/// trace.
		/// </summary>
		public override string ToString() 
		{
			return this.errValue.ToString();
		}

	}

	public class UltraCalcValueException : UltraCalcException
	{
		public UltraCalcValueException() : base() 
		{
			
		}

		public UltraCalcValueException(string message) : base(message) 
		{

		}

		public UltraCalcValueException(string message, System.Exception innerException) : base(message, innerException ) 
		{

		}
	}

	public class UltraCalcNumberException : UltraCalcException
	{
		public UltraCalcNumberException() : base() 
		{

		}

		public UltraCalcNumberException(string message) : base(message) 
		{

		}

		public UltraCalcNumberException(string message, System.Exception innerException) : base(message, innerException ) 
		{

		}
	}

	public class UltraCalcErrorValue 
	{
		UltraCalcErrorCode errorCode;
		string errorMessage;
		object errorValue;
		
		/// <summary>
		/// Picks a resource key from the code and stores the localized message; any code not
		/// matched falls to the Unknown key. The payload stays null.
		/// </summary>
		public UltraCalcErrorValue( UltraCalcErrorCode code ) 
		{
			string resid;
			switch ( code )
			{
				case UltraCalcErrorCode.Div:
					resid = "Error_UCErrorCode_Div";
					break;
				case UltraCalcErrorCode.NA:
					resid = "Error_UCErrorCode_NA";
					break;
				case UltraCalcErrorCode.Num:
					resid = "Error_UCErrorCode_Num";
					break;
				case UltraCalcErrorCode.Reference:
					resid = "Error_UCErrorCode_Reference";
					break;
				case UltraCalcErrorCode.Value:
					resid = "Error_UCErrorCode_Value";
					break;
				default:
					resid = "Error_UCErrorCode_Unknown";
					break;
			}
			this.errorMessage = UCSR.GetString(resid);
			this.errorCode = code;
		}
		
		public UltraCalcErrorValue( UltraCalcErrorCode code, string message ) 
		{
			this.errorCode = code;
			this.errorMessage = message;
		}
		
		public UltraCalcErrorValue( UltraCalcErrorCode code, string message, object errorValue ) 
		{
			this.errorCode = code;
			this.errorMessage = message;
			this.errorValue = errorValue;
		}
		
		public UltraCalcErrorCode Code 
		{
			get 
			{
				return this.errorCode;
			}
		}
		
		public string Message 
		{
			get 
			{
				return this.errorMessage;
			}
		}
		public object ErrorValue
		{
			get 
			{
				return this.errorValue;
			}
		}

		/// <summary>
		/// Uses a second set of resource keys, separate from the message keys the first constructor
		/// uses, so Message and ToString can differ for the same code.
		/// </summary>
		public override string ToString() 
		{
			string resid;
			switch ( this.errorCode )
			{
				case UltraCalcErrorCode.Div:
					resid = "Value_UCErrorCode_Div";
					break;
				case UltraCalcErrorCode.NA:
					resid = "Value_UCErrorCode_NA";
					break;
				case UltraCalcErrorCode.Num:
					resid = "Value_UCErrorCode_Num";
					break;
				case UltraCalcErrorCode.Reference:
					resid = "Value_UCErrorCode_Reference";
					break;
				case UltraCalcErrorCode.Value:
					resid = "Value_UCErrorCode_Value";
					break;
				default:
					resid = "Value_UCErrorCode_Unknown";
					break;
			}
			return UCSR.GetString(resid);
		}
		
		/// <summary>
		/// Always throws. A payload that is an UltraCalcException is thrown as it is, so its own
		/// type and message reach the caller; any other payload, including null, leads to an
		/// UltraCalcErrorException holding this value.
		/// </summary>
		public void RaiseException()
		{
			if (this.errorValue is UltraCalcException)
			{
				throw (UltraCalcException)this.errorValue;
			}
			else
				throw new UltraCalcErrorException( this );
		}
	}
}
