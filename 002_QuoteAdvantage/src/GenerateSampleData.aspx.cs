/*
 * Adds a fixed set of sample products to the product catalog when the Generate button is clicked.
 * The click handler builds the resource manager and the Engine and keeps them in fields. It then
 * parses the organization, default unit-of-measure schedule and default unit-of-measure ids typed
 * into the three text boxes. Finally it calls CreateProduct once per sample entry in a fixed
 * order, and CreateProduct hands each filled-in Product to the Engine for storage.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace QuoteAdvantage
{
	/// <summary>
	/// Use this page to interactively generate sample database records.
	/// You need to enter some values for your organization.
	/// </summary>
	public class GenerateSampleData : System.Web.UI.Page
	{
        /// <summary>
        /// Assigned only in btnGenerate_Click, where it is passed straight to the Engine
        /// constructor; nothing else on this page reads it.
        /// </summary>
        protected System.Resources.ResourceManager m_mgrResource;
        /// <summary>
        /// Stays null until btnGenerate_Click creates it, so CreateProduct may only run after that
        /// assignment.
        /// </summary>
        private Engine eng = null;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label3;
        /// <summary>
        /// These three text boxes must hold GUID strings; their text goes unchecked to the Guid
        /// constructor in the click handler.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtOrganizationId;
        protected System.Web.UI.WebControls.TextBox txtDefaultUomScheduleId;
        protected System.Web.UI.WebControls.TextBox txtDefaultUomId;
        protected System.Web.UI.WebControls.Button btnGenerate;


        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent attaches the Click and Load handlers before base.OnInit runs, so
        /// both are subscribed before the page raises its Load event and any postback click event.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        /// <summary>
        /// Event handler for the Page_load event.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
  


        }


        /// <summary>
        /// Event Handler for the Generate button.
        /// This event will call CreateProduct() several times to
        /// add different product sample data into your Product catalog
        /// </summary>
        private void btnGenerate_Click(object sender, System.EventArgs e)
        {

            // sets the locale-specific resources
            m_mgrResource = new ResourceManager("QuoteAdvantage.strings", typeof(CustomizeQuote).Assembly);
			
            // A new Engine is built on every click from the page trace and the resources above;
            // CreateProduct reaches it through the field.
            eng = new Engine(Trace, m_mgrResource);

            // All three ids are parsed before any product is added. Malformed or empty text
            // therefore throws a FormatException here, and no CreateProduct call has run yet.
            Guid guidOrganizationId = new Guid(this.txtOrganizationId.Text);
            Guid guidDefaultUomScheduleId = new Guid(this.txtDefaultUomScheduleId.Text);
            Guid guidDefaultUomId = new Guid(this.txtDefaultUomId.Text);


            // Each call adds one product, 29 in all, grouped by product kind. If a call throws,
            // the remaining calls are skipped, and this handler does nothing to undo the products
            // already added.
            this.CreateProduct("Model 12 Notebook", 650, "NB-12", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Model 10 Notebook", 699, "NB-10", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Model 10A Notebook", 799, "NB-10A", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Model 50 Notebook", 999, "NB-50", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Model 50X Notebook", 1088, "NB-50X", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            
            this.CreateProduct("Model 1000 Server", 799, "SC-1000", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Model 2000 Server", 899, "SC-2000", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Model 4000 Server", 1200, "SC-4000", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Model 5000 Server", 1800, "SC-5000", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Model 8000 Server", 2599, "SC-8000", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Model 9000 Server", 2999, "SC-9000", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);

            this.CreateProduct("Model 2 Home Computer", 499, "HC-2", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Model 6 Home Computer", 999, "HC-6", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);

            this.CreateProduct("Windows XP Home", 199, "OS-XPH", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Windows XP Professional", 299, "OS-XPP", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Windows Server 2003", 969, "OS-WS03", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Penguin Linux", 92, "OS-PL", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);

            this.CreateProduct("Microsoft Office Professional", 450, "OFF-1", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            // The price parameter is a double, so a fractional price such as 24.95 reaches
            // CreateProduct as a double and is converted to decimal there.
            this.CreateProduct("Penguin Open Office", 24.95, "OFF-2", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);


            this.CreateProduct("Internal CD-ROM Drive", 32, "MD-1", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Internal CD-RW Drive", 77, "MD-2", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Internal 16x DVD-ROM Drive", 32, "MD-3", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("Internal DVD +/-RW +R", 95, "MD-4", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);


            this.CreateProduct("CD Maker Plus Software", 24.95, "SFT-1", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("SuperDVD Player Software", 44.99, "SFT-2", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("DVD Creator Home Edition", 58, "SFT-3", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);


            this.CreateProduct("250 GB Hard Drive", 69.99, "HD-1", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("400 GB Hard Drive", 114.99, "HD-2", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);
            this.CreateProduct("500 GB Hard Drive", 164.99, "HD-3", guidOrganizationId, guidDefaultUomScheduleId, guidDefaultUomId);

      
            

        }

        /// <summary>
        /// This method will call a single Creat product.
        /// </summary>
        private bool CreateProduct(string strName, double nPrice, string strProductNumber,
            Guid guidOrganizationId, Guid guidDefaultUomScheduleId, Guid guidDefaultUomId)
        {

            // Never set to false, so the method returns true whenever it returns at all. Failure
            // shows only as an exception, and the caller ignores the returned value.
            bool bSuccess = true;

            try
            {
                Product p = new Product();
                p.Name = strName;
                // This is an explicit double-to-decimal conversion that keeps at most 15
                // significant digits. For example, 114.99 becomes 114.99m rather than the longer
                // binary approximation of the double.
                p.Price = (decimal) nPrice;
                p.ProductNumber = strProductNumber;
                // Every sample product gets the same organization and default units, all taken
                // from the text boxes.
                p.DefaultUnitOfMeasureId = guidDefaultUomId;
                p.DefaultUomScheduleId = guidDefaultUomScheduleId;
                p.OrganizationId = guidOrganizationId;

                // Storage is left entirely to the Engine. This page does not look for an existing
                // product number, so clicking Generate twice submits the same numbers again.
                eng.AddProductCatalogEntry(p);
            }
            catch (Exception ex)
            {
                // Any exception from filling the Product or from the Engine goes on to
                // btnGenerate_Click, which ends that handler.
                throw ex;
            }

            return bSuccess;
        }




}
}
