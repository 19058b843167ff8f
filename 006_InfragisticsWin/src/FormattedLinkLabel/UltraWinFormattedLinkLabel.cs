namespace Infragistics.Win.FormattedLinkLabel
{
	using System;
	using System.Reflection;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win;
    using Infragistics.Win.FormattedLinkLabel;

	/// <summary>
	/// Link Event
	/// </summary>
	public class LinkClickedEventArgs : System.EventArgs
	{
		private string		m_strLinkRef		= null;
		private string		m_strLinkText		= null;
		private object		m_oContext			= null;
		/// <summary>
		/// Both flags start true, so a handler that leaves them alone keeps the default behaviour
		/// of recording the link as visited and opening it.
		/// </summary>
		private bool		m_bAddToVisitedLinks= true;
		private bool		m_bOpenLink			= true;

				
		public LinkClickedEventArgs (string linkRef, string linkText, object context)
		{
			m_strLinkRef = linkRef;
			m_strLinkText = linkText;
			m_oContext = context;
		}

		/// <summary>
		/// Link string referenced in the control's 'value'
		/// </summary>
		public string LinkRef            
		{
			get{ return m_strLinkRef; }
		}

		/// <summary>
		/// The visual link text
		/// </summary>
		public string LinkText
		{
			get{ return m_strLinkText; }
		}

		/// <summary>
		/// Custom context information passed from the control's properties
		/// </summary>
		public object Context
		{
			get{ return m_oContext; }
		}

		/// <summary>
		/// Add this link to the visited links list (default = true)
		/// </summary>
		public bool AddToVisitedLinks
		{
			get{ return m_bAddToVisitedLinks; }
			set{ m_bAddToVisitedLinks = value; }
		}

		/// <summary>
		/// Perform a standard process to browse this internet link (default = true)
		/// </summary>
		public bool OpenLink
		{
			get{ return m_bOpenLink; }
			set{ m_bOpenLink = value; }
		}      
	}

	/// <summary>
	/// Raised when the label's value cannot be parsed. Value and TreatValueAs are writable so a
	/// handler can replace the value and change how it is read.
	/// </summary>
	public class ParseErrorEventArgs : System.EventArgs
	{
		private object					m_oValue			= null;
		private TreatValueAs			m_eTreatValueAs		= TreatValueAs.Auto;
		private System.Exception		m_exception			= null;
		private object					m_oContext			= null;

		/// <summary>
		/// CTor
		/// </summary>
		public ParseErrorEventArgs (object value, TreatValueAs treatValueAs, System.Exception exception, object context)
		{
			m_oValue = value;
			m_eTreatValueAs = treatValueAs;
			m_exception = exception;
			m_oContext = context;
		}

		/// <summary>
		/// Exception that caused the error event
		/// </summary>
		public System.Exception Exception
		{
			get{ return m_exception; }
		}

		/// <summary>
		/// A handler may assign a replacement value here.
		/// </summary>
		public object Value   
		{
			get{ return m_oValue; }
			set{ m_oValue = value; }
		}

		public TreatValueAs TreatValueAs    
		{
			get{ return m_eTreatValueAs; }
			set
			{
				// Enum.IsDefined rejects any integer outside the declared TreatValueAs members, so
				// a cast value that is not defined throws here instead of being stored. The
				// constructor does no such check, so it can store any value it is given.
				if (!System.Enum.IsDefined(typeof(TreatValueAs), value))
					throw new System.ComponentModel.InvalidEnumArgumentException("TreatValueAs", (int)value, 
						typeof(TreatValueAs));

				m_eTreatValueAs = value; 
			}
		}

		public object Context          
		{
			get{ return m_oContext; }
		}
	}
}
