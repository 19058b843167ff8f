/*
 * Holds a color together with an integer index, which is -1 when the object is built from a color
 * alone, and shows both in a property grid through ExpandableObjectConverter.
 */
using System;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	[ TypeConverter(typeof(ExpandableObjectConverter)) ]
	public class CustomColor
	{
		Color color			= Color.Empty;
		int   index			= -1;
			

		public CustomColor( Color color )
		{
			this.index = -1;
			this.color = color;
		}

		public CustomColor( int index )
		{
			this.index = index;
			// An index-only color starts as opaque white, which differs from the value Reset sets,
			// so ColorShouldSerialize is true for it.
			this.color = Color.FromArgb(0xFF, 0xFF, 0xFF);
		}

		public CustomColor( Color color, int index )
		{
			this.index = index;
			this.color = color;
		}


		public Color Color
		{
			get { return this.color; }
			set { this.color = value; }
		}

		internal int Index
		{
			get { return this.index; }
			set { this.index = value; }
		}

        internal void Reset()
        {
            this.color = Color.FromArgb( unchecked( (int)0x00FFFFFF) );
        }

        /// <summary>
        /// False exactly when Color equals the value Reset assigns, so a color that has been reset
        /// is left out of serialization.
        /// </summary>
        internal bool ColorShouldSerialize
        {
            get
            {
                return this.Color != Color.FromArgb( unchecked( (int)0x00FFFFFF) );
            }
        }
	}
}
