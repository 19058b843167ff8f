/*
 * Describes a two-color gradient whose colors, alphas and direction are kept in ViewState under
 * short keys, and renders it as a CSS filter declaration. Render writes nothing unless both colors
 * are set. Each color becomes an eight-digit hex string: the two-digit alpha followed by the six
 * RGB digits that tohex produces.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Infragistics.WebUI.Shared
{
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	[System.Web.UI.PersistenceMode(PersistenceMode.InnerProperty)]
	public class Gradient : Infragistics.WebUI.Shared.WebObjectBase
	{
		internal const string ColorStartID = "A";
		internal const string ColorEndID = "B";
		internal const string AlphaStartID = "C";
		internal const string AlphaEndID = "D";
		internal const string TypeID = "E";

		internal Gradient( bool trackViewState ) : base( trackViewState ) {}

		#region ColorStart
		[LocalizedDescription( "LD_Gradient_P_ColorStart" )]
		[NotifyParentProperty( true )]
		[DefaultValue( typeof( Color ), "" )]
		public Color ColorStart
		{
			get
			{
				object oColor = ViewState[ ColorStartID ];
				return oColor is Color ? (Color)oColor : Color.Empty;
			}
			set
			{
				ViewState[ ColorStartID ] = value;
			}
		}
		#endregion ColorStart

		#region AlphaStart
		[NotifyParentProperty( true )]
		[LocalizedDescription( "LD_Gradient_P_AlphaStart" )]
		[DefaultValue(typeof(int), "255")]
		public int AlphaStart
		{
			get
			{
				object oAlpha = ViewState[ AlphaStartID ];
				// An unset or non-int entry reads as fully opaque 255.
				return oAlpha is int ? (int)oAlpha : 255;
			}
			set
			{
				// Clamps to 0..255 so the value fits the two hex digits Render gives it; for
				// example, 300 is stored as 255 and -5 as 0.
				ViewState[ AlphaStartID ] = Math.Max(Math.Min(value, 255) , 0);
			}
		}
		#endregion AlphaStart

		#region ColorEnd
		[DefaultValue( typeof( Color ), "" )]
		[LocalizedDescription( "LD_Gradient_P_ColorEnd" )]
		[NotifyParentProperty( true )]
		public Color ColorEnd
		{
			get
			{
				object oColor = ViewState[ ColorEndID ];
				return oColor is Color ? (Color)oColor : Color.Empty;
			}
			set
			{
				ViewState[ ColorEndID ] = value;
			}
		}
		#endregion ColorEnd

		#region AlphaEnd
		[DefaultValue(typeof(int), "255")]
		[LocalizedDescription( "LD_Gradient_P_AlphaEnd" )]
		[NotifyParentProperty( true )]
		public int AlphaEnd
		{
			get
			{
				object oAlpha = ViewState[ AlphaEndID ];
				return oAlpha is int ? (int)oAlpha : 255;
			}
			set
			{
				ViewState[ AlphaEndID ] = Math.Max(Math.Min(value, 255) , 0);
			}
		}
		#endregion AlphaEnd

		#region Type
		[NotifyParentProperty( true )]
		[DefaultValue( GradientType.LeftToRight )]
		[LocalizedDescription( "LD_Gradient_P_Type" )]
		public GradientType Type
		{
			get
			{
				object type = ViewState[ TypeID ];
				return type is GradientType ? (GradientType)type : GradientType.LeftToRight;
			}
			set
			{
				ViewState[ TypeID ] = value;
			}
		}
		#endregion Type

		private static readonly char[] HEX = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };

		internal const string formatString = "filter:progid:DXImageTransform.Microsoft.gradient(GradientType={0},StartColorStr='{1}',EndColorStr='{2}');";


		public void Render( HtmlTextWriter writer )
		{
			writer.Write(this.Render());
		}

		public string Render()
		{
			if ( this.ColorStart == Color.Empty || this.ColorEnd == Color.Empty )
				return String.Empty;

			// LeftToRight maps to filter GradientType 1, and any other type maps to 0.
			string gradienttype = (this.Type == GradientType.LeftToRight) ? "1" : "0";

			// Example: ColorStart red with AlphaStart 255 gives ToArgb 0xFFFF0000, whose six low
			// digits are FF0000, so the start string is #FFFF0000.
			return string.Format( Gradient.formatString, gradienttype, "#" + this.tohex(this.AlphaStart,2) + this.tohex(this.ColorStart.ToArgb(), 6), "#" + this.tohex(this.AlphaEnd,2) + this.tohex(this.ColorEnd.ToArgb(), 6) );
		}

		/// <summary>
		/// Builds the lowest places hex digits of val, most significant first, by masking one
		/// nibble at a time and prepending it; higher digits are dropped, so six places strip the
		/// alpha byte of an ARGB value. For 255 with two places, step 0 gives F from 255 &amp; 15
		/// and step 1 gives F from (255 &amp; 240) &gt;&gt; 4, giving FF.
		/// </summary>
		private string tohex( int val, int places)
		{
			int mask = 15;
			string sret = String.Empty;
			for ( int i = 0; i < places; i++ )
			{
				sret = HEX[((val & mask) >> (4 * i))] + sret;
				mask = mask << 4;
			}
			return sret;
		}
	}
}
