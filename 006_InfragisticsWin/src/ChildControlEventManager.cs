/*
 * Keeps event subscriptions on a root control and every control below it, so a derived class gets
 * HookControl for each control that joins the tree and UnhookControl for each that leaves. The
 * constructor walks the existing tree once. After that, the ControlAdded, ControlRemoved,
 * ParentChanged and Disposed handlers hook or unhook whole subtrees as the tree changes. Disposing
 * the manager unhooks everything from the root down.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
    internal abstract class ChildControlEventManager : Infragistics.Shared.DisposableObject
    {
        private Control rootControl;

        /// <summary>
        /// Called for each control as it is hooked, after the base class attaches its own handlers
        /// and before the control's children are visited; derived classes attach their own handlers
        /// here.
        /// </summary>
        protected abstract void HookControl( Control control );
        protected abstract void UnhookControl( Control control );

        /// <summary>
        /// Throws for a null, disposing or disposed root, then hooks the whole existing tree at
        /// once.
        /// </summary>
        internal ChildControlEventManager( Control rootControl )
        {
            if ( rootControl == null )
                throw new ArgumentNullException();
            if ( rootControl.Disposing || rootControl.IsDisposed )
                throw new InvalidOperationException();

            this.rootControl = rootControl;

            HookControlImpl( rootControl );
        }

        protected Control RootControl
        {
            get { return this.rootControl; }
        }

        protected override void OnDispose()
        {
            if ( this.rootControl != null )
                UnhookControlImpl( this.rootControl );
        }

        private void HookControlImpl( Control control )
        {
            // The root gets no ParentChanged handler, so moving the root to another parent keeps
            // the tree hooked; for any other control, a parent change unhooks that control's
            // subtree.
            if ( control != this.rootControl )
                control.ParentChanged += new EventHandler( OnControlParentChanged );

            control.Disposed += new EventHandler( OnControlDisposed );

            control.ControlAdded += new ControlEventHandler( OnControlAdded );
            control.ControlRemoved += new ControlEventHandler( OnControlRemoved );

            this.HookControl( control );

            // The recursion covers the whole subtree: hooking a panel that holds two buttons calls
            // HookControl three times, starting with the panel.
            if ( control.HasChildren )
            {
                for ( int i = 0; i < control.Controls.Count; i++ )
                {
                    HookControlImpl( control.Controls[ i ] );
                }
            }
        }

        /// <summary>
        /// Mirrors HookControlImpl step for step; removing a newly created delegate works because
        /// delegates with the same target and method compare equal.
        /// </summary>
        private void UnhookControlImpl( Control control )
        {
            if ( control != this.rootControl )
                control.ParentChanged -= new EventHandler( OnControlParentChanged );

            control.Disposed -= new EventHandler( OnControlDisposed );

            control.ControlAdded -= new ControlEventHandler( OnControlAdded );
            control.ControlRemoved -= new ControlEventHandler( OnControlRemoved );

            this.UnhookControl( control );

            if ( control.HasChildren )
            {
                for ( int i = 0; i < control.Controls.Count; i++ )
                {
                    UnhookControlImpl( control.Controls[ i ] );
                }
            }
        }

        /// <summary>
        /// A disposed control and its children lose every handler, so no subscriptions stay on
        /// disposed controls.
        /// </summary>
        private void OnControlDisposed( object sender, EventArgs e )
        {
            this.UnhookControlImpl( sender as Control );
        }

        private void OnControlParentChanged( object sender, EventArgs e )
        {
            this.UnhookControlImpl( sender as Control );
        }

        /// <summary>
        /// A control added anywhere below the root is hooked together with all its children.
        /// </summary>
        private void OnControlAdded( object sender, ControlEventArgs e )
        {
            this.HookControlImpl( e.Control );
        }

        private void OnControlRemoved( object sender, ControlEventArgs e )
        {
            this.UnhookControlImpl( e.Control );
        }
    }
}
