using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace Infragistics.WebUI.Shared
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public abstract class UITypeEditorListBase : UITypeEditor
	{
		protected UITypeEditorListBase() {}
		/// <summary>
		/// Determines which values are presented
		/// </summary>
		protected abstract object[] GetListItems( ITypeDescriptorContext context, IServiceProvider provider, Object value, ref object currentEntry);
		/// <summary>
		/// Allows editor to adjust list with which it is called
		/// </summary>
		protected abstract object ValidateEditItem( ITypeDescriptorContext context, IServiceProvider provider, Object value, object selectedEntry);
		/// <summary>
		/// Shows the list as a drop-down and returns the validated selection. Without a context, an
		/// instance, a provider or the editor service, the value is returned unchanged.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, Object value )
		{
			if (context != null && context.Instance != null && provider != null)
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService( typeof(IWindowsFormsEditorService) );

				if (edSvc != null)
				{
					object currentEntry = null;
					// GetListItems may set currentEntry to the item that should start selected.
					object[] items = GetListItems( context, provider, value, ref currentEntry );
                    ListBox listbox = CreateListBox( value, ref currentEntry, items) ;
					// set list height to the preferred one or the default one - whichever is smaller
					if ( listbox.PreferredHeight < listbox.Height )
                        listbox.Height = listbox.PreferredHeight;

					// now show it
					edSvc.DropDownControl(listbox);

					// With nothing selected, as when the drop-down is closed without a choice, the
					// original value is kept.
					if ( listbox.SelectedItem != null )
					{
						object item = listbox.SelectedItem;
						return ValidateEditItem( context, provider, value,item );
					}
				}
			}

			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Kept in a field so OnListClick can close the drop-down that EditValue opened.
		/// </summary>
		private IWindowsFormsEditorService edSvc			= null;

		private ListBox CreateListBox( object value, ref object currentEntry, object[] items )
		{
			ListBox listbox = null;
			listbox				= new ListBox();
			listbox.Items.AddRange( items );
			// Set after the items are added, since only an item already in the list can be
			// selected.
			listbox.SelectedItem = currentEntry;			
			listbox.SelectionMode = System.Windows.Forms.SelectionMode.One;
			listbox.Click += new EventHandler( OnListClick );
			InitializeListBox( listbox );
			return listbox;
		}
		/// <summary>
		/// Allows descendents to set up ListBox parameters such as size
		/// </summary>
		protected virtual void InitializeListBox( ListBox listbox )
		{
		}
		
		/// <summary>
		/// A single click both selects and closes, so DropDownControl returns with the clicked
		/// item.
		/// </summary>
		private void OnListClick( object sender, EventArgs e )
		{
			if ( edSvc != null )
				edSvc.CloseDropDown();
		}
    }
}
