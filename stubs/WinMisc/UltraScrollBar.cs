// Stand-in for the scroll bar control of another assembly that is not in the repo: a small
// working replacement over the WinForms HScrollBar/VScrollBar, with only the members the stretch
// margins type editor calls. Compiled into Infragistics.Win (see its csproj).
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
	public class UltraScrollBar : Control
	{
		private ScrollBar bar;
		private bool autoDisable;

		public UltraScrollBar()
		{
			this.Orientation = Orientation.Horizontal;
		}

		public event ScrollEventHandler Scroll;

		public Orientation Orientation
		{
			get { return this.bar is VScrollBar ? Orientation.Vertical : Orientation.Horizontal; }
			set
			{
				if ( this.bar != null && this.Orientation == value )
					return;

				ScrollBar old = this.bar;
				this.bar = value == Orientation.Vertical ? (ScrollBar)new VScrollBar() : new HScrollBar();
				this.bar.Dock = DockStyle.Fill;
				this.bar.Scroll += new ScrollEventHandler( this.OnBarScroll );
				if ( old != null )
				{
					this.bar.Minimum = old.Minimum;
					this.bar.Maximum = old.Maximum;
					this.bar.SmallChange = old.SmallChange;
					this.bar.LargeChange = old.LargeChange;
					this.bar.Value = old.Value;
					this.Controls.Remove( old );
					old.Dispose();
				}
				this.Controls.Add( this.bar );
			}
		}

		/// <summary>
		/// When set, the bar is disabled while there is nothing to scroll.
		/// </summary>
		public bool AutoDisable
		{
			get { return this.autoDisable; }
			set
			{
				this.autoDisable = value;
				this.UpdateEnabled();
			}
		}

		public int Value
		{
			get { return this.bar.Value; }
		}

		/// <summary>
		/// Sets the range: Value runs from min to max, and a page is largeChange.
		/// </summary>
		public void Initialize( int min, int max, int smallChange, int largeChange )
		{
			largeChange = Math.Max( largeChange, 1 );
			this.bar.Minimum = min;
			// A WinForms bar reaches Maximum - LargeChange + 1 at most.
			this.bar.Maximum = max + largeChange - 1;
			this.bar.SmallChange = smallChange;
			this.bar.LargeChange = largeChange;
			if ( this.bar.Value > max )
				this.bar.Value = Math.Max( min, max );
			this.UpdateEnabled();
		}

		private void UpdateEnabled()
		{
			if ( this.autoDisable )
				this.bar.Enabled = this.bar.Maximum - this.bar.LargeChange + 1 > this.bar.Minimum;
		}

		private void OnBarScroll( object sender, ScrollEventArgs e )
		{
			if ( this.Scroll != null )
				this.Scroll( this, e );
		}
	}
}
