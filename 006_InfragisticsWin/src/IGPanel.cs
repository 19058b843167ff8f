using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

namespace Infragistics.Win
{
    /// <summary>
    /// Panel that reduces flicker while auto scrolling and handles its own transparent background.
    /// </summary>
    [ToolboxItem(false)]
    public class IGPanel : Panel
    {
        /// <summary>
        /// Position last seen by the WM_ERASEBKGND handler; a change since then marks a scroll that
        /// needs a full repaint.
        /// </summary>
        private Point lastAutoScrollPoint;

        //Subclassing
        private object subClasser = null;
        /// <summary>
        /// Once set, every later VerifyAutoScroll returns at once, so the panel never tries to
        /// subclass again.
        /// </summary>
        private bool securityExceptionEncountered = false;
        /// <summary>
        /// Guards OnPaintBackground against re-entry while the parent is painted into this panel.
        /// </summary>
        private bool paintingBackground = false;

        public IGPanel()
        {
            // We do not want the windows forms painting since we will
            // paint all of the background so use the double buffering and
            // AllPaintingInWmPaint.
            // We also need UserPaint so we can handle the background since
            // the background for a panel will actually propagate any 
            // background setting to all of its children which in turn will
            // cause flicker since it will paint the branch twice - once for
            // the background and another time for the full paint.
            this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
            // UserPaint lets the panel paint its own background and avoid a second paint of its
            // children.
            this.SetStyle( ControlStyles.UserPaint, true );
            this.SetStyle( ControlStyles.ResizeRedraw, true );
            this.SetStyle( ControlStyles.DoubleBuffer, true );
		}

        /// <summary>
        /// Gets/sets whether auto scrolling is enabled.
        /// </summary>
        public override bool AutoScroll
        {
            get
            {
                return base.AutoScroll;
            }
            set
            {
                base.AutoScroll = value;

                // Keeps the subclasser in step with the new setting straight away instead of
                // waiting for the next visibility or handle change.
                VerifyAutoScroll();
            }
        }

        /// <summary>
        /// Cleans up unmanaged resources.
        /// </summary>
        /// <param name="disposing">If true then cleanup unamanaged resources</param>
        protected override void Dispose( bool disposing )
        {
            // The subclasser exists only when the panel could scroll at some point, so a panel
            // that never scrolled skips the permission assert.
            if ( disposing && this.subClasser != null )
            {
                try
                {
                    SecurityPermission sp = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
                    // Deactivating touches a NativeWindow, which needs unmanaged code permission;
                    // a denied assert is swallowed so disposal still completes.
                    sp.Assert();

                    this.DeactivateSubClasser();
                    this.subClasser = null;

                    SecurityPermission.RevertAssert();
                }
                catch ( SecurityException )
                {
                }
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Overridden. Invokes when the control handle is created.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // The handle now exists, so CanScroll can be true for the first time and the
            // subclasser may need to be created.
            VerifyAutoScroll();
        }

        /// <summary>
        /// Overridden. Invoked when the visibility of the panel changes.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data</param>
        protected override void OnVisibleChanged( EventArgs e )
        {
            base.OnVisibleChanged( e );
            this.VerifyAutoScroll();
        }

        /// <summary>
        /// Returns true if the panel's scrollbar can be displayed in all but design mode
        /// </summary>
        protected virtual bool CanScroll
        {
            get
            {
                // We may receive notification of visible==true while our owner
                // isn't visible. At this point, we'll just get out because we'll
                // get another invalidate after our owner becomes visible.
                //
                // Also we only want to return a value to show the scrollbar when
                // we're not in design mode.
                bool b = true;

                // The subclasser needs a real window handle, so all of these must hold; in design
                // mode scrolling is left to Windows Forms.
                return !this.DesignMode && !this.IsDisposed && !this.Disposing && this.Visible && this.IsHandleCreated &&
                    this.AutoScroll == b;
            }
        }

        /// <summary>
        /// Returns true if subclassing is OK
        /// </summary>
        protected bool CanSubclass
        {
            get
            {
                return !this.securityExceptionEncountered;
            }
        }

        internal Point LastAutoScrollPoint
        {
            get
            {
                return this.lastAutoScrollPoint;
            }
            set
            {
                this.lastAutoScrollPoint = value;
            }
        }

        /// <summary>
        /// Verifies if the panels's scrollbars should be enabled or disabled.
        /// </summary>
        protected void VerifyAutoScroll()
        {
            // A failed permission assert is remembered, so the assert is never tried again on each
            // visibility or AutoScroll change.
            if ( this.securityExceptionEncountered )
                return;

            bool canScroll = this.CanScroll;

            // Nothing to turn on and nothing to turn off, so the permission assert can be skipped.
            if ( !canScroll && this.subClasser == null )
                return;

            try
            {
                PermissionSet ps = new PermissionSet( null );

                ps.AddPermission( new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ) );
                ps.AddPermission( new UIPermission( UIPermissionWindow.SafeTopLevelWindows ) );

                // Activating creates a NativeWindow on the panel handle, which needs unmanaged
                // code and window permissions.
                ps.Assert();

                if ( !canScroll )
                {
                    this.DeactivateSubClasser();
                }
                else
                {
                    this.ActivateSubClasser();
                }

                SecurityPermission.RevertAssert();
                UIPermission.RevertAssert();
            }
            catch ( SecurityException )
            {
                // Without these permissions the panel falls back to plain Panel scrolling, with
                // its flicker.
                this.securityExceptionEncountered = true;
            }
        }

        /// <summary>
        /// Activates subclasser
        /// </summary>
        private void ActivateSubClasser()
        {
            if ( this.subClasser == null )
            {
                // Created lazily and then kept; later calls only toggle Active, so the handle is
                // assigned once.
                this.subClasser = new PanelSubClasser( this );
            }

            PanelSubClasser psc = this.subClasser as PanelSubClasser;

            psc.Active = true;
        }

        /// <summary>
        /// Deactivates subclasser
        /// </summary>
        private void DeactivateSubClasser()
        {
            PanelSubClasser psc = this.subClasser as PanelSubClasser;

            if ( psc != null )
            {
                psc.Active = false;
            }
        }

        /// <summary>
        /// Paints the background of the control.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnPaintBackground( PaintEventArgs e )
        {
            // The custom transparent path runs only on CLR 1; later runtimes paint transparent
            // backgrounds themselves.
            if (!Utilities.IsClr1)
            {
                base.OnPaintBackground(e);
                return;
            }

            if ( this.paintingBackground )
                return;

            if ( this.GetStyle( ControlStyles.SupportsTransparentBackColor ) )
            {
                // Only a partly transparent back color needs the parent painted underneath; opaque
                // colors go through the base path.
                if ( this.BackColor.A < 255 )
                {
                    // Suppress recursive calls.
                    this.paintingBackground = true;

                    UIPermission p = new UIPermission( UIPermissionWindow.AllWindows );

                    try
                    {
                        p.Assert();

                        // The parent is painted first so the translucent fill below blends with
                        // it.
                        this.PaintTransparentBackground( e.Graphics, e.ClipRectangle );

                        Color color = this.BackColor;

                        if ( color.A > 0 )
                        {
                            // The alpha is put back after the nearest-color lookup because the
                            // lookup can give back a color without it.
                            Color nearestColor = e.Graphics.GetNearestColor( Utilities.GetNonSystemColor( color ) );
                            if ( color.A < 255 )
                                nearestColor = Color.FromArgb( color.A, nearestColor );

                            using ( Brush brush = Utilities.CreateSolidBrush( nearestColor ) )
                            {
                                e.Graphics.FillRectangle( brush, e.ClipRectangle );
                            }

                            System.Security.CodeAccessPermission.RevertAssert();
                        }
                    }
                    catch ( SecurityException )
                    {
                        // Without window permission the parent cannot be drawn, so a solid control
                        // color is painted instead of leaving garbage.
                        e.Graphics.FillRectangle( SystemBrushes.Control, e.ClipRectangle );
                    }

                    // Reset here and not in a finally block, so an exception other than
                    // SecurityException leaves the flag set and blocks later background paints.
                    this.paintingBackground = false;
                    return;
                }
            }

            base.OnPaintBackground( e );
        }

        #region PaintTransparentBackground
        /// <summary>
        /// Prepares the control's parent and paints its parent using the panel's client rect.
        /// </summary>
        /// <param name="g">The graphics object</param>
        /// <param name="clipRectangle">The clip rect</param>
        protected void PaintTransparentBackground(Graphics g, Rectangle clipRectangle)
        {
            if (Utilities.IsClr1)
            {
                Matrix originalMatrix = g.Transform;

                // if we're dealing with a transparent background then we need
                // to parent the control for the paint.
                //
                Rectangle translatedClipRect = clipRectangle;
                // The clip rectangle moves into parent coordinates, and the transform moves
                // drawing back, so the parent paints what lies under this panel.
                translatedClipRect.X += this.Left;
                translatedClipRect.Y += this.Top;

                PaintEventArgs translatedPE = new PaintEventArgs(g, translatedClipRect);
                g.TranslateTransform(-this.Left, -this.Top, MatrixOrder.Append);

                this.InvokePaintBackground(Parent, translatedPE);

                // The transform is reset before the second translate so the offset is applied once
                // and not twice.
                g.Transform = originalMatrix;
                g.TranslateTransform(-this.Left, -this.Top, MatrixOrder.Append);
                this.InvokePaint(Parent, translatedPE);
                g.Transform = originalMatrix;
                originalMatrix.Dispose();
                return;
            }

            // Handles an opaque back color: the parent is painted under the panel, and the state
            // is restored in finally so a failing parent paint cannot leave the transform moved.
            if (this.BackColor.A == 255)
            {
                GraphicsState state = g.Save();
                Matrix matrix = g.Transform;

                try
                {
                    Rectangle translatedClipRect = clipRectangle;
                    translatedClipRect.X += this.Left;
                    translatedClipRect.Y += this.Top;

                    using (PaintEventArgs translatedPE = new PaintEventArgs(g, translatedClipRect))
                    {
                        g.TranslateTransform(-this.Left, -this.Top);
                        this.InvokePaintBackground(Parent, translatedPE);

                        g.Transform = matrix;
                        g.TranslateTransform(-this.Left, -this.Top);
                        this.InvokePaint(Parent, translatedPE);
                    }
                }
                finally
                {
                    g.Transform = matrix;
                    matrix.Dispose();
                    g.Restore(state);
                }
            }
            else
            {
                // A translucent color goes to the base background painting.
                using (PaintEventArgs pe = new PaintEventArgs(g, clipRectangle))
                {
                    base.OnPaintBackground(pe);
                }
            }
        }
        #endregion //PaintTransparentBackground

        /// <summary>
        /// Class used to subclass a panel control to control the behavior of the panel's auto scroll. Subclassing is necessary to improve flicker
        /// when displaying the scrollbars.
        /// </summary>
        [ComVisible( false ),
        System.Security.SuppressUnmanagedCodeSecurity()]
        private class PanelSubClasser : NativeWindow
        {
            // RDW_INVALIDATE | RDW_INTERNALPAINT | RDW_ERASE | RDW_ALLCHILDREN | RDW_UPDATENOW | RDW_FRAME
            private const uint RedrawFlags = 0x0001 | 0x0002 | 0x0004 | 0x0080 | 0x0100 | 0x0400;

            private IGPanel panel;
            private bool active;

            internal PanelSubClasser( IGPanel panel )
            {
                this.panel = panel;
                // Hooks the already created panel handle, so the panel handle must exist before
                // the subclasser is built.
                this.AssignHandle( panel.Handle );
                this.active = true;
            }

            internal bool Active
            {
                get
                {
                    return this.active;
                }
                set
                {
                    this.active = value;
                }
            }

            protected override void WndProc( ref Message m )
            {
                if ( this.active )
                {
                    switch ( m.Msg )
                    {
                        case 20: // WM_ERASEBKGND
                            // An erase after the scroll position has changed turns into a full
                            // invalidate; returning skips the default erase that would flash.
                            if(this.panel.LastAutoScrollPoint != this.panel.AutoScrollPosition)
                            {
                                this.panel.LastAutoScrollPoint = this.panel.AutoScrollPosition;
                                this.panel.Invalidate( false );
                                return;
                            }
                            break;

                        case NativeWindowMethods.WM_MOUSEWHEEL:
                        case NativeWindowMethods.WM_VSCROLL:
                        case NativeWindowMethods.WM_HSCROLL:
                        {
                            // Only suspend the drawing for the mouse wheel when the control has a scrollbar
                            // since this is just here to avoid drawing flicker associated with scrolling the client area
                            if (m.Msg != NativeWindowMethods.WM_MOUSEWHEEL ||
                                (NativeWindowMethods.GetWindowStyle(m.HWnd) &
                                (NativeWindowMethods.WindowStyle.WS_VSCROLL | NativeWindowMethods.WindowStyle.WS_HSCROLL)) != 0)
                            {
                                // Drawing is held off while the base scroll handling runs, then
                                // allowed again, and a single full redraw of the window, its frame
                                // and its children follows.
                                NativeWindowMethods.SendMessageApi(m.HWnd, NativeWindowMethods.WM_SETREDRAW,
                                    NativeWindowMethods.FALSE, IntPtr.Zero);

                                // Pass the message to the handler
                                base.WndProc( ref m );

                                NativeWindowMethods.SendMessageApi(m.HWnd, NativeWindowMethods.WM_SETREDRAW,
                                    NativeWindowMethods.TRUE, IntPtr.Zero);

                                // Redraw
                                NativeWindowMethods.RedrawWindowApi(m.HWnd, IntPtr.Zero, IntPtr.Zero, RedrawFlags);

                                // Return
                                return;
                            }

                            // A wheel message with no scrollbar goes through unchanged.
                            break;
                        }
                    }
                }

                // Pass the message to the handler
                base.WndProc( ref m );
            }
        }
    }

}
