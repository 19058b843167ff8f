using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static class Utilities
	{
		/// <summary>
		/// True on version 1 of the runtime.
		/// </summary>
		public static bool IsClr1
		{
			get { return Environment.Version.Major == 1; }
		}

		/// <summary>
		/// A system color as its plain ARGB value, so it no longer follows the system setting.
		/// </summary>
		public static Color GetNonSystemColor( Color color )
		{
			return color.IsSystemColor ? Color.FromArgb( color.ToArgb() ) : color;
		}

		public static Brush CreateSolidBrush( Color color )
		{
			return new SolidBrush( color );
		}

		public static Screen ScreenFromRectangle( Rectangle rect )
		{
			return Screen.FromRectangle( rect );
		}
	}

	public static class DrawUtility
	{
		public static SizeF MeasureString( Graphics graphics, string text, Font font, SizeF layoutArea, StringFormat format )
		{
			return graphics.MeasureString( text, font, layoutArea, format );
		}
	}

	/// <summary>
	/// Window messages and calls on native windows. Where user32 is not there (Mono off
	/// Windows), each call falls back to the managed control behind the handle.
	/// </summary>
	public static class NativeWindowMethods
	{
		public const int WM_SETREDRAW = 0x000B;
		public const int WM_HSCROLL = 0x0114;
		public const int WM_VSCROLL = 0x0115;
		public const int WM_MOUSEWHEEL = 0x020A;
		private const int GWL_STYLE = -16;

		public static readonly IntPtr FALSE = IntPtr.Zero;
		public static readonly IntPtr TRUE = new IntPtr( 1 );

		[Flags]
		public enum WindowStyle : long
		{
			WS_VSCROLL = 0x00200000,
			WS_HSCROLL = 0x00100000
		}

		private static bool noUser32;

		[DllImport( "user32.dll", EntryPoint = "GetWindowLong" )]
		private static extern int GetWindowLong( IntPtr hWnd, int index );

		[DllImport( "user32.dll", EntryPoint = "SendMessage" )]
		private static extern IntPtr SendMessage( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam );

		[DllImport( "user32.dll", EntryPoint = "RedrawWindow" )]
		private static extern bool RedrawWindow( IntPtr hWnd, IntPtr rect, IntPtr region, uint flags );

		private static bool UseUser32
		{
			get { return !noUser32 && Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		public static WindowStyle GetWindowStyle( IntPtr hWnd )
		{
			if ( UseUser32 )
			{
				try
				{
					return (WindowStyle)(long)(uint)GetWindowLong( hWnd, GWL_STYLE );
				}
				catch ( DllNotFoundException ) { noUser32 = true; }
				catch ( EntryPointNotFoundException ) { noUser32 = true; }
			}

			WindowStyle style = 0;
			ScrollableControl control = Control.FromHandle( hWnd ) as ScrollableControl;
			if ( control != null )
			{
				if ( control.VerticalScroll.Visible )
					style |= WindowStyle.WS_VSCROLL;
				if ( control.HorizontalScroll.Visible )
					style |= WindowStyle.WS_HSCROLL;
			}
			return style;
		}

		/// <summary>
		/// Sends a message; off Windows only WM_SETREDRAW is known and it is a no-op there.
		/// </summary>
		public static IntPtr SendMessageApi( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam )
		{
			if ( UseUser32 )
			{
				try
				{
					return SendMessage( hWnd, msg, wParam, lParam );
				}
				catch ( DllNotFoundException ) { noUser32 = true; }
				catch ( EntryPointNotFoundException ) { noUser32 = true; }
			}
			return IntPtr.Zero;
		}

		/// <summary>
		/// Redraws the window (its frame and children by the flags) at once.
		/// </summary>
		public static bool RedrawWindowApi( IntPtr hWnd, IntPtr rect, IntPtr region, uint flags )
		{
			if ( UseUser32 )
			{
				try
				{
					return RedrawWindow( hWnd, rect, region, flags );
				}
				catch ( DllNotFoundException ) { noUser32 = true; }
				catch ( EntryPointNotFoundException ) { noUser32 = true; }
			}

			Control control = Control.FromHandle( hWnd );
			if ( control == null )
				return false;
			control.Invalidate( true );
			control.Update();
			return true;
		}
	}
}
