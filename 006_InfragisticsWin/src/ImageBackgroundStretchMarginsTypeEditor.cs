/*
 * Provides a modal design-time editor for an appearance's background-image stretch margins. The
 * type editor at the end takes the AppearanceBase from the descriptor context and refuses to run
 * when it has no ImageBackground. It then shows the form through the editor service and returns
 * the form's Margins on OK, or the incoming value otherwise. On Load the form sizes an inner panel
 * to the image, caps each up-down at the image width or height, and clamps the current margins
 * into those ranges. It also builds two scroll bars that pan the inner panel. Each up-down change
 * repaints four guide lines and, while the preview window is visible, pushes the new margins to
 * it.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;

#endregion

namespace Infragistics.Win
{
    /// <summary>
    /// The four up-down values are the single source of the margins: Margins, the painter and the
    /// preview all read them directly.
    /// </summary>
    public class ImageBackgroundStretchMarginsTypeEditorForm : System.Windows.Forms.Form
    {
        #region InitializeComponent
        private System.Windows.Forms.NumericUpDown nudLeft;
		private System.Windows.Forms.Label lblLeft;
		private System.Windows.Forms.Label lblTop;
		private System.Windows.Forms.NumericUpDown nudTop;
		private System.Windows.Forms.Label lblBottom;
		private System.Windows.Forms.NumericUpDown nudBottom;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Panel pnlOKCancel;
		private System.Windows.Forms.Label lblRight;
		private System.Windows.Forms.NumericUpDown nudRight;
		private System.Windows.Forms.Panel pnlContainer;
		private System.Windows.Forms.Panel pnlOuter;
		private System.Windows.Forms.Panel pnlInner;
		private System.Windows.Forms.Panel pnlScrollBarV;
		private System.Windows.Forms.Panel pnlScrollBarH;
        internal System.Windows.Forms.CheckBox chkPreview;

        private System.ComponentModel.Container components = null;

		protected override void Dispose(bool disposing)
		{
            // The preview form is created lazily and owned by this form, so it is disposed
            // together with it.
            if ( this.previewForm != null )
                this.previewForm.Dispose();

			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each up-down routes both TextChanged and ValueChanged to nud_ValueChanged, so the guide
		/// lines also redraw while a number is being typed, not only once it is committed.
		/// </summary>
		private void InitializeComponent()
		{
			this.nudLeft = new System.Windows.Forms.NumericUpDown();
            this.lblLeft = new System.Windows.Forms.Label();
            this.lblTop = new System.Windows.Forms.Label();
            this.nudTop = new System.Windows.Forms.NumericUpDown();
            this.lblBottom = new System.Windows.Forms.Label();
            this.nudBottom = new System.Windows.Forms.NumericUpDown();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.pnlOKCancel = new System.Windows.Forms.Panel();
            this.lblRight = new System.Windows.Forms.Label();
            this.nudRight = new System.Windows.Forms.NumericUpDown();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pnlOuter = new System.Windows.Forms.Panel();
            this.pnlInner = new System.Windows.Forms.Panel();
            this.pnlScrollBarH = new System.Windows.Forms.Panel();
            this.pnlScrollBarV = new System.Windows.Forms.Panel();
            this.chkPreview = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBottom)).BeginInit();
            this.pnlOKCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRight)).BeginInit();
            this.pnlContainer.SuspendLayout();
            this.pnlOuter.SuspendLayout();
            this.SuspendLayout();
            // 
            // nudLeft
            // 
            this.nudLeft.Location = new System.Drawing.Point(10, 30);
            this.nudLeft.Name = "nudLeft";
            this.nudLeft.Size = new System.Drawing.Size(92, 22);
            this.nudLeft.TabIndex = 1;
            this.nudLeft.Enter += new System.EventHandler(this.nud_Enter);
            this.nudLeft.TextChanged += new System.EventHandler(this.nud_ValueChanged);
            this.nudLeft.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // lblLeft
            // 
            this.lblLeft.Location = new System.Drawing.Point(10, 10);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(92, 20);
            this.lblLeft.TabIndex = 0;
            this.lblLeft.Text = "Left";
            // 
            // lblTop
            // 
            this.lblTop.Location = new System.Drawing.Point(10, 69);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(92, 20);
            this.lblTop.TabIndex = 2;
            this.lblTop.Text = "Top";
            // 
            // nudTop
            // 
            this.nudTop.Location = new System.Drawing.Point(10, 89);
            this.nudTop.Name = "nudTop";
            this.nudTop.Size = new System.Drawing.Size(92, 22);
            this.nudTop.TabIndex = 3;
            this.nudTop.Enter += new System.EventHandler(this.nud_Enter);
            this.nudTop.TextChanged += new System.EventHandler(this.nud_ValueChanged);
            this.nudTop.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // lblBottom
            // 
            this.lblBottom.Location = new System.Drawing.Point(10, 188);
            this.lblBottom.Name = "lblBottom";
            this.lblBottom.Size = new System.Drawing.Size(92, 19);
            this.lblBottom.TabIndex = 6;
            this.lblBottom.Text = "Bottom";
            // 
            // nudBottom
            // 
            this.nudBottom.Location = new System.Drawing.Point(10, 207);
            this.nudBottom.Name = "nudBottom";
            this.nudBottom.Size = new System.Drawing.Size(92, 22);
            this.nudBottom.TabIndex = 7;
            this.nudBottom.Enter += new System.EventHandler(this.nud_Enter);
            this.nudBottom.TextChanged += new System.EventHandler(this.nud_ValueChanged);
            this.nudBottom.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(594, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(96, 28);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(492, 5);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(96, 28);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            // 
            // pnlOKCancel
            // 
            this.pnlOKCancel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.cancelButton,
                                                                                      this.okButton});
            this.pnlOKCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOKCancel.Location = new System.Drawing.Point(0, 364);
            this.pnlOKCancel.Name = "pnlOKCancel";
            this.pnlOKCancel.Size = new System.Drawing.Size(696, 38);
            this.pnlOKCancel.TabIndex = 11;
            // 
            // lblRight
            // 
            this.lblRight.Location = new System.Drawing.Point(10, 128);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(92, 20);
            this.lblRight.TabIndex = 4;
            this.lblRight.Text = "Right";
            // 
            // nudRight
            // 
            this.nudRight.Location = new System.Drawing.Point(10, 148);
            this.nudRight.Name = "nudRight";
            this.nudRight.Size = new System.Drawing.Size(92, 22);
            this.nudRight.TabIndex = 5;
            this.nudRight.Enter += new System.EventHandler(this.nud_Enter);
            this.nudRight.TextChanged += new System.EventHandler(this.nud_ValueChanged);
            this.nudRight.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // pnlContainer
            // 
            this.pnlContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContainer.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.pnlOuter,
                                                                                       this.pnlScrollBarH,
                                                                                       this.pnlScrollBarV});
            this.pnlContainer.Location = new System.Drawing.Point(113, 10);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(573, 345);
            this.pnlContainer.TabIndex = 12;
            // 
            // pnlOuter
            // 
            this.pnlOuter.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                   this.pnlInner});
            this.pnlOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOuter.Name = "pnlOuter";
            this.pnlOuter.Size = new System.Drawing.Size(552, 326);
            this.pnlOuter.TabIndex = 5;
            this.pnlOuter.Resize += new System.EventHandler(this.pnlOuter_Resize);
            // 
            // pnlInner
            // 
            this.pnlInner.Name = "pnlInner";
            this.pnlInner.Size = new System.Drawing.Size(1311, 948);
            this.pnlInner.TabIndex = 0;
            this.pnlInner.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlInner_Paint);
            // 
            // pnlScrollBarH
            // 
            this.pnlScrollBarH.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlScrollBarH.Location = new System.Drawing.Point(0, 326);
            this.pnlScrollBarH.Name = "pnlScrollBarH";
            this.pnlScrollBarH.Size = new System.Drawing.Size(552, 19);
            this.pnlScrollBarH.TabIndex = 7;
            // 
            // pnlScrollBarV
            // 
            this.pnlScrollBarV.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlScrollBarV.Location = new System.Drawing.Point(552, 0);
            this.pnlScrollBarV.Name = "pnlScrollBarV";
            this.pnlScrollBarV.Size = new System.Drawing.Size(21, 345);
            this.pnlScrollBarV.TabIndex = 4;
            // 
            // chkPreview
            // 
            this.chkPreview.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkPreview.Location = new System.Drawing.Point(10, 257);
            this.chkPreview.Name = "chkPreview";
            this.chkPreview.Size = new System.Drawing.Size(92, 29);
            this.chkPreview.TabIndex = 8;
            this.chkPreview.Text = "Preview";
            this.chkPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkPreview.CheckedChanged += new System.EventHandler(this.chkPreview_CheckedChanged);
            // 
            // ImageBackgroundStretchMarginsTypeEditorForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(696, 402);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.chkPreview,
                                                                          this.pnlContainer,
                                                                          this.pnlOKCancel,
                                                                          this.nudLeft,
                                                                          this.lblLeft,
                                                                          this.lblTop,
                                                                          this.nudTop,
                                                                          this.lblRight,
                                                                          this.nudRight,
                                                                          this.lblBottom,
                                                                          this.nudBottom});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ImageBackgroundStretchMarginsTypeEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ImageBackground Stretch Margins Editor";
            this.Load += new System.EventHandler(this.ImageBackgroundStretchMarginsTypeEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBottom)).EndInit();
            this.pnlOKCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudRight)).EndInit();
            this.pnlContainer.ResumeLayout(false);
            this.pnlOuter.ResumeLayout(false);
            this.ResumeLayout(false);
		}
        #endregion

        /// <summary>
        /// The appearance being edited; it is only read, for its image and its starting margins.
        /// </summary>
        private AppearanceBase appearance = null;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar usbHorizontal = null;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar usbVertical = null;
        /// <summary>
        /// Stays null until the PreviewForm getter first runs.
        /// </summary>
        private ImageBackgroundStretchMarginsPreviewForm previewForm = null;

        /// <summary>
        /// Only UI construction and localized strings happen here; the image, margins and scroll
        /// bars wait for Load.
        /// </summary>
        public ImageBackgroundStretchMarginsTypeEditorForm(ref AppearanceBase appearance)
        {
            this.InitializeComponent();

            this.InitDialogStrings( );

            this.appearance = appearance;
		}

        /// <summary>
        /// The order matters: InitializeImage raises the up-down maxima before InitializeMargins
        /// assigns values. NumericUpDown rejects a Value above Maximum, and the default maximum is
        /// 100, so a margin of 150 on a 300-pixel image would fail otherwise. CreateScrollBars
        /// comes last because it needs pnlInner already sized to the image.
        /// </summary>
        private void ImageBackgroundStretchMarginsTypeEditor_Load(object sender, System.EventArgs e)
        {
            this.InitializeImage();
            this.InitializeMargins();
            this.CreateScrollBars();
        }

        private void InitDialogStrings( )
        {
            this.lblLeft.Text = SR.GetString( "ImageBackgroundStretchMarginsEditor_Left" );
            this.lblTop.Text = SR.GetString( "ImageBackgroundStretchMarginsEditor_Top" );
            this.lblRight.Text = SR.GetString( "ImageBackgroundStretchMarginsEditor_Right" );
            this.lblBottom.Text = SR.GetString( "ImageBackgroundStretchMarginsEditor_Bottom" );

            this.chkPreview.Text = SR.GetString( "ImageBackgroundStretchMarginsEditor_Preview" );

			this.okButton.Text = SR.GetString( "ImageBackgroundStretchMarginsEditor_OK" );
			this.cancelButton.Text = SR.GetString( "ImageBackgroundStretchMarginsEditor_Cancel" );

            this.Text = SR.GetString( "ImageBackgroundStretchMarginsEditor_DialogTitle" );
        }

        /// <summary>
        /// Each margin is clamped into its up-down range before assignment; for example, a Left of
        /// 500 on a 320-wide image becomes 320.
        /// </summary>
        private void InitializeMargins()
        {
            decimal normVal = this.NormalizeValue( this.nudLeft.Minimum, 
                                                   this.nudLeft.Maximum, 
                                                   appearance.ImageBackgroundStretchMargins.Left );
            this.nudLeft.Value = normVal;

            normVal = this.NormalizeValue( this.nudTop.Minimum, 
                                           this.nudTop.Maximum, 
                                           appearance.ImageBackgroundStretchMargins.Top );
            this.nudTop.Value = normVal;

            normVal = this.NormalizeValue(   this.nudRight.Minimum, 
                                             this.nudRight.Maximum, 
                                             appearance.ImageBackgroundStretchMargins.Right );
            this.nudRight.Value = normVal;

            normVal = this.NormalizeValue( this.nudBottom.Minimum, 
                                           this.nudBottom.Maximum, 
                                           appearance.ImageBackgroundStretchMargins.Bottom );
            this.nudBottom.Value = normVal;
        }

        private void InitializeImage()
        {
            if( null != appearance.ImageBackground )
                this.pnlInner.BackgroundImage = appearance.ImageBackground;

            // Sizing the panel to the image makes panel coordinates equal image pixels, which the
            // guide lines in pnlInner_Paint depend on.
            this.pnlInner.Size = this.pnlInner.BackgroundImage.Size;

            //  Initialize up-down controls;
            this.nudLeft.Maximum = appearance.ImageBackground.Size.Width;
            this.nudTop.Maximum = appearance.ImageBackground.Size.Height;
            this.nudRight.Maximum = appearance.ImageBackground.Size.Width;
            this.nudBottom.Maximum = appearance.ImageBackground.Size.Height;
        }

        /// <summary>
        /// Clamps val into [min, max]; with min 0 and max 200, 250 gives 200, -5 gives 0 and 75
        /// stays 75.
        /// </summary>
        private decimal NormalizeValue( decimal min, decimal max, decimal val )
        {
            decimal result = val;
            if ( result > max )
                result = max;
            else if ( result < min )
                result = min;

            return result;
        }

        /// <summary>
        /// The scroll bars are made in code and hosted in the two docked panels, which are then
        /// sized to the system scroll bar thickness.
        /// </summary>
        private void CreateScrollBars( )
        {
            this.usbHorizontal = new UltraScrollBar();
            this.usbHorizontal.Scroll += new System.Windows.Forms.ScrollEventHandler(this.usbHorizontal_Scroll);
            usbHorizontal.Orientation = System.Windows.Forms.Orientation.Horizontal;
            usbHorizontal.AutoDisable = true;

            this.usbVertical = new UltraScrollBar();
            this.usbVertical.Scroll += new System.Windows.Forms.ScrollEventHandler(this.usbVertical_Scroll);
            usbVertical.Orientation = System.Windows.Forms.Orientation.Vertical;
            usbVertical.AutoDisable = true;
         
            // position the scroll bars --
            this.pnlScrollBarH.Height = SystemInformation.HorizontalScrollBarHeight;
            usbHorizontal.Dock = DockStyle.Fill;
            this.pnlScrollBarH.Controls.Add( this.usbHorizontal );

            this.pnlScrollBarV.Width = SystemInformation.VerticalScrollBarWidth;
            // The vertical bar is shortened by the horizontal bar's height, leaving an empty
            // square at the bottom-right so the two bars do not overlap.
            usbVertical.SetBounds( 0, 
                                   0, 
                                   this.pnlScrollBarV.Size.Width, 
                                   this.pnlScrollBarV.Height - this.pnlScrollBarH.Height );
            usbVertical.Anchor = ( AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right );
            this.pnlScrollBarV.Controls.Add( this.usbVertical );

            this.InitializeHorizontalScrollBar();
            this.InitializeVerticalScrollBar( );
        }

        /// <summary>
        /// The range is how far the image overflows the viewport. With an inner width of 1311 and
        /// an outer width of 552, max is 759, smallChange is 7 and largeChange is 552. An image
        /// narrower than the viewport gives max 0. The last line re-syncs the panel offset with
        /// whatever value the bar holds after Initialize.
        /// </summary>
        private void InitializeHorizontalScrollBar( )
        {
            // pnlOuter_Resize can run before Load has created the bars, so a missing bar is
            // skipped.
            if( null == this.usbHorizontal )
                return;

            int min = 0;
            int max = this.pnlInner.Width - this.pnlOuter.Width;
            max = Math.Max( max, 0 );
            int smallChange = Math.Max( max / 100, 1 );
            int largeChange = this.pnlOuter.Width; 
            this.usbHorizontal.Initialize( min, max, smallChange, largeChange );
            this.pnlInner.Left = -this.usbHorizontal.Value;
        }

        /// <summary>
        /// Vertical twin of InitializeHorizontalScrollBar, using heights instead of widths.
        /// </summary>
        private void InitializeVerticalScrollBar( )
        {
            if( null == this.usbVertical )
                return;

            int min = 0;
            int max = this.pnlInner.Height - this.pnlOuter.Height;
            max = Math.Max( max, 0 );

            int smallChange = Math.Max( max / 100, 1 );
            int largeChange = this.pnlOuter.Height; 
            this.usbVertical.Initialize( min, max, smallChange, largeChange );
            this.pnlInner.Top = -this.usbVertical.Value;
        }

        /// <summary>
        /// The inner panel is moved by the negative scroll value inside the clipping outer panel; a
        /// value of 100 sets Left to -100, which shows the image from x = 100.
        /// </summary>
        private void usbHorizontal_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            this.pnlInner.Left = -e.NewValue;
            this.pnlInner.Invalidate( );
        }

        private void usbVertical_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            this.pnlInner.Top = -e.NewValue;
            this.pnlInner.Invalidate( );
        }

        /// <summary>
        /// The maximum and largeChange both depend on the viewport size, so both ranges are rebuilt
        /// whenever it changes.
        /// </summary>
        private void pnlOuter_Resize(object sender, System.EventArgs e)
        {
            this.InitializeHorizontalScrollBar();
            this.InitializeVerticalScrollBar( );
        }

        /// <summary>
        /// Builds a new margins value on every call, truncating each decimal up-down value to int;
        /// EditValue, preview creation and preview updates all read it.
        /// </summary>
        public ImageBackgroundStretchMargins Margins
        {
            get
            {
                return new ImageBackgroundStretchMargins( (int)this.nudLeft.Value,
                                                          (int)this.nudTop.Value,
                                                          (int)this.nudRight.Value,
                                                          (int)this.nudBottom.Value );
            }
        }

        /// <summary>
        /// Creates the preview on first use with the current image and margins; setting Owner keeps
        /// it above this editor.
        /// </summary>
        private ImageBackgroundStretchMarginsPreviewForm PreviewForm
        {
            get
            {
                if( null == this.previewForm )
                {
                    // setup the preview form
                    this.previewForm = new ImageBackgroundStretchMarginsPreviewForm( this.appearance.ImageBackground, this.Margins );
                    this.previewForm.Owner = this; 
                }
                return this.previewForm;
            }
        }

        /// <summary>
        /// Draws one line per margin in image pixel coordinates, on the edge pixel inside each
        /// margin. For a 200-wide panel, Left 10 draws at x = 9 (the last of pixels 0..9) and Right
        /// 10 draws at x = 190 (the first of pixels 190..199). A margin of 0 puts its line just
        /// outside the panel, at -1 or at 200.
        /// </summary>
        private void pnlInner_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Panel panel = sender as Panel;

            Point start = new Point( (int)this.nudLeft.Value - 1, 0 );
            Point end = new Point( (int)this.nudLeft.Value - 1, panel.Height );
            e.Graphics.DrawLine( SystemPens.Highlight, start, end );

            start = new Point( panel.Width - (int)this.nudRight.Value, 0 );
            end = new Point( panel.Width - (int)this.nudRight.Value, panel.Height );
            e.Graphics.DrawLine( SystemPens.Highlight, start, end );

            start = new Point( 0, (int)this.nudTop.Value - 1 );
            end = new Point( panel.Width, (int)this.nudTop.Value - 1 );
            e.Graphics.DrawLine( SystemPens.Highlight, start, end );

            start = new Point( 0, panel.Height - (int)this.nudBottom.Value );
            end = new Point( panel.Width, panel.Height - (int)this.nudBottom.Value );
            e.Graphics.DrawLine( SystemPens.Highlight, start, end );
		}

        /// <summary>
        /// The preview is updated only when it exists and is visible; a hidden preview is brought
        /// up to date when it is shown again.
        /// </summary>
        private void nud_ValueChanged(object sender, System.EventArgs e)
        {
            this.pnlInner.Invalidate();

            if( null != this.previewForm && this.previewForm.Visible )
                this.previewForm.SetMargins( this.Margins );
        }

        /// <summary>
        /// An existing preview may be stale from changes made while it was hidden, so it gets the
        /// current margins before Show. A newly created one is already built with them.
        /// </summary>
        private void chkPreview_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if( cb.Checked )
            {
                if( null != this.previewForm )
                    this.PreviewForm.SetMargins( this.Margins );
                this.PreviewForm.Show( );
            }
            else
            {
                this.previewForm.Hide();
            }
        }

        /// <summary>
        /// Selects the whole number so typing replaces it; the length comes from Value's text, so
        /// 25 selects two characters.
        /// </summary>
        private void nud_Enter( object sender, System.EventArgs e )
        {
            NumericUpDown nud = sender as NumericUpDown;
            nud.Select( 0, nud.Value.ToString().Length );
        }
    }

    /// <summary>
    /// Opens the margins form as a modal dialog from the property grid.
    /// </summary>
    public class ImageBackgroundStretchMarginsTypeEditor : System.Drawing.Design.UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// A null image raises InvalidOperationException before any form is built. On any result
        /// other than OK, the original value is returned unchanged.
        /// </summary>
        public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
        {
            this.edSvc = (IWindowsFormsEditorService) provider.GetService( typeof( IWindowsFormsEditorService ) );
            AppearanceBase appearance = context.Instance as AppearanceBase;

            if( null == appearance.ImageBackground )
                throw new InvalidOperationException( SR.GetString("LE_InvalidOperationException_142") );

            ImageBackgroundStretchMarginsTypeEditorForm stretchMarginsEditorForm = new ImageBackgroundStretchMarginsTypeEditorForm( ref appearance );
            DialogResult result = edSvc.ShowDialog( stretchMarginsEditorForm );
            if ( result == DialogResult.OK )
            {
                value = stretchMarginsEditorForm.Margins;
            }
            return value;
        }

        /// <summary>
        /// Editor service cached from the most recent EditValue call.
        /// </summary>
        private IWindowsFormsEditorService edSvc = null;
    }
}
