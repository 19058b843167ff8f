using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win;
using Xunit;

public class PanelAndTypeEditorTests
{
	/// <summary>
	/// Exposes protected members of IGPanel to the tests.
	/// </summary>
	class TestPanel : IGPanel
	{
		internal bool CanScrollNow { get { return this.CanScroll; } }
		internal void PaintUnder( Graphics g, Rectangle clip ) { this.PaintTransparentBackground( g, clip ); }
	}

	[Fact]
	public void PanelPaintsItsParentUnderItself()
	{
		using ( Panel parent = new Panel { BackColor = Color.Red, Size = new Size( 50, 50 ) } )
		using ( TestPanel panel = new TestPanel { BackColor = Color.Blue, Bounds = new Rectangle( 10, 10, 20, 20 ) } )
		using ( Bitmap bitmap = new Bitmap( 20, 20 ) )
		using ( Graphics g = Graphics.FromImage( bitmap ) )
		{
			parent.Controls.Add( panel );
			// The panel sits at (10,10) in a red parent, so painting under it yields red even
			// though the panel is blue.
			panel.PaintUnder( g, new Rectangle( 0, 0, 20, 20 ) );
			Assert.Equal( Color.Red.ToArgb(), bitmap.GetPixel( 5, 5 ).ToArgb() );
		}
	}

	[Fact]
	public void PanelScrollsOnlyWhenShownWithAutoScroll()
	{
		using ( Form form = new Form() )
		using ( TestPanel panel = new TestPanel() )
		{
			form.Controls.Add( panel );
			panel.AutoScroll = true;
			// AutoScroll alone is not enough: the panel cannot scroll until its form is shown.
			Assert.False( panel.CanScrollNow );

			form.Show();
			Assert.True( panel.CanScrollNow );
			panel.AutoScroll = false;
			Assert.False( panel.CanScrollNow );
		}
	}

	class Context : ITypeDescriptorContext
	{
		internal object instance;
		public object Instance { get { return this.instance; } }
		public IContainer Container { get { return null; } }
		public PropertyDescriptor PropertyDescriptor { get { return null; } }
		public bool OnComponentChanging() { return true; }
		public void OnComponentChanged() { }
		public object GetService( Type serviceType ) { return null; }
	}

	/// <summary>
	/// Loads the dialog (without waiting for a user) and answers with a set result.
	/// </summary>
	class EditorService : IWindowsFormsEditorService, IServiceProvider
	{
		internal DialogResult result;
		/// <summary>
		/// Returns itself for every service type, so the type editor finds this editor service.
		/// </summary>
		public object GetService( Type serviceType ) { return this; }
		public void CloseDropDown() { }
		public void DropDownControl( Control control ) { }
		public DialogResult ShowDialog( Form dialog )
		{
			// Show and Hide let the dialog load without waiting in a modal loop.
			dialog.Show();
			dialog.Hide();
			return this.result;
		}
	}

	[Fact]
	public void TypeEditorNeedsAnImage()
	{
		ImageBackgroundStretchMarginsTypeEditor editor = new ImageBackgroundStretchMarginsTypeEditor();
		Context context = new Context { instance = new Infragistics.Win.Appearance() };

		Assert.Equal( UITypeEditorEditStyle.Modal, editor.GetEditStyle( context ) );
		// The appearance has no ImageBackground, so editing has no image to work on and throws.
		Assert.Throws<InvalidOperationException>( () => editor.EditValue( context, new EditorService(), null ) );
	}

	[Fact]
	public void TypeEditorClampsMarginsToTheImageAndKeepsTheValueOnCancel()
	{
		Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
		appearance.ImageBackground = new Bitmap( 20, 10 );
		appearance.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins( 5, 50, 3, 2 );
		Context context = new Context { instance = appearance };
		ImageBackgroundStretchMarginsTypeEditor editor = new ImageBackgroundStretchMarginsTypeEditor();

		ImageBackgroundStretchMargins margins = (ImageBackgroundStretchMargins)editor.EditValue( context, new EditorService { result = DialogResult.OK }, null );
		// On a 20x10 image the top margin of 50 is clamped to the height 10. The other margins
		// already fit and stay as they are.
		Assert.Equal( new[] { 5, 10, 3, 2 }, new[] { margins.Left, margins.Top, margins.Right, margins.Bottom } );

		// On Cancel the value passed in is returned unchanged.
		Assert.Equal( "old", editor.EditValue( context, new EditorService { result = DialogResult.Cancel }, "old" ) );
	}
}
