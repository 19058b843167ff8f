/*
 * Previews an image stretched with given margins by hosting a progress bar whose value is zero and
 * whose appearance background is that image with those margins. The constructor builds the form,
 * sets its title from resources and stores the image and margins. The Load handler sizes the form
 * to the image, fits it to the screen's working area, then creates and docks the bar. SetMargins
 * only works after Load, and closing the form is cancelled in favour of clearing the owner's
 * preview check box.
 */
#region Using directives

using System;
using System.Data;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using Infragistics.Win;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win
{
    #region From VS Generated Code
    /// <summary>
    /// Form that previews an image stretched using the specified stretch margins.
    /// </summary>
    public class ImageBackgroundStretchMarginsPreviewForm : System.Windows.Forms.Form
    {
        #region Private vars and From VS Generated Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Read only in Load, where its size and pixels are used, so it must be non-null by the
        /// time the form loads.
        /// </summary>
        System.Drawing.Image image = null;
        ImageBackgroundStretchMargins margins = null;
        /// <summary>
        /// Created in Load, so it stays null until the form has loaded.
        /// </summary>
        Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar = null;

        #region Constructor
        /// <summary>
        /// Creates a new preview form for the specified image and stretch margins.
        /// </summary>
        /// <param name="image">The image to preview</param>
        /// <param name="margins">The stretch margins applied to the image</param>
        public ImageBackgroundStretchMarginsPreviewForm(Image image, ImageBackgroundStretchMargins margins)
        {
            //
            // Required for Windows Form Designer support
            //
			this.InitializeComponent();
            
            this.InitDialogStrings();
            // Assigning after InitializeComponent is fine because Load, which uses the image,
            // fires only when the form is shown.
            this.image = image;
            this.margins = margins;
		}
        #endregion //Constructor

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( this.components != null )
                    this.components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion //Dispose 

        #region Generated

        #region InitializeComponent
        private void InitializeComponent()
        {
            // 
            // ImageBackgroundStretchMarginsPreviewForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(368, 118);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageBackgroundStretchMarginsPreviewForm";
            this.ShowInTaskbar = false;
            this.Text = "Resize this dialog to preview your stretched image.";
            this.Closing += new CancelEventHandler(ImageBackgroundStretchMarginsPreviewForm_Closing);
            this.Load += new System.EventHandler(this.ImageBackgroundStretchMarginsPreviewForm_Load);
        }
        #endregion // InitializeComponent

        #endregion // Generated
        #endregion //Private vars and From VS Generated Code
        private void InitDialogStrings()
        {
            // Get text for the Dialog and Title from the resources
            Text =          Infragistics.Shared.SR.GetString("ImageBackgroundStretchMarginsPreview_DialogTitle");
        }
        private void ImageBackgroundStretchMarginsPreviewForm_Load(object sender, System.EventArgs e)
        {
            // Twice the image size leaves room to see the stretching: a 100x40 image gives a
            // 200x80 client area.
            this.ClientSize = new Size(image.Size.Width * 2, image.Size.Height * 2);

            Screen screen = Utilities.ScreenFromRectangle( this.Bounds );
            Rectangle fullRect = screen.WorkingArea;

            // Only the width is applied here because of BoundsSpecified.Width; the other arguments
            // are ignored.
            if (this.Size.Width > fullRect.Width)
            {
                // dynamically set the bounds based on the working area of the current screen
                this.SetBounds(0, 0, fullRect.Width, 0, BoundsSpecified.Width);
                // Only a negative position is corrected; the form is not moved further to fit the
                // screen.
                if (this.Left < 0)
                    this.Left = 0;
            }

            if (this.Size.Height > fullRect.Height)
            {
                // dynamically set the bounds based on the working area of the current screen
                this.SetBounds(0, 0, 0, fullRect.Height, BoundsSpecified.Height);
                if (this.Top < 0)
                    this.Top = 0;
            }

            // With value zero, no text and no themes, the bar shows just its appearance
            // background, the image stretched by the margins.
            ultraProgressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            ultraProgressBar.TextVisible = false;
            ultraProgressBar.SupportThemes = false;
            ultraProgressBar.Value = 0;
            ultraProgressBar.Appearance.ImageBackground = this.image;
            ultraProgressBar.Appearance.ImageBackgroundStretchMargins = this.margins;
            ultraProgressBar.BorderStyle = UIElementBorderStyle.None;
            
            // Fill docking means that resizing the form resizes the stretched image.
            ultraProgressBar.Dock = DockStyle.Fill;

            this.Controls.Add(ultraProgressBar);
        }

        internal void SetMargins(ImageBackgroundStretchMargins margins)
        {
            // Relies on Load having created the bar.
            this.ultraProgressBar.Appearance.ImageBackgroundStretchMargins = margins;
            this.Invalidate();
        }

        private void ImageBackgroundStretchMarginsPreviewForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling keeps the form alive; the owner, cast to the type editor form, has its
            // preview check box cleared instead.
            e.Cancel = true;
            ((ImageBackgroundStretchMarginsTypeEditorForm)this.Owner).chkPreview.Checked = false;
        }

    }
    #endregion //From VS Generated Code    
}
