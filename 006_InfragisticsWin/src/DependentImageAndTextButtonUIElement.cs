using System;
using System.Drawing.Design;
using Infragistics.Win;

namespace Infragistics.Win
{
    /// <summary>
    /// A class that derives from a <see cref="UIElement"/> and has a IUIElementImageAndTextProvider
    /// which controls those members from which this element derives. This element can be used to
    /// position another element of type <see cref="ImageAndTextButtonUIElement"/>
    /// </summary>
	public class DependentImageAndTextButtonUIElement : ImageAndTextButtonUIElementBase
	{
        #region Private Vars

        /// <summary>
        /// Set only through InitProvider, which rejects null, so Provider never returns null after
        /// construction.
        /// </summary>
        private IUIElementImageAndTextProvider provider = null;

        #endregion //Private Vars

        #region Constructor
		/// <summary>
        /// Creates a new instance with a provider
		/// </summary>
        /// <param name="provider">The provider of <see cref="IUIElementImageAndTextProvider"/> members</param>
        /// <param name="parent">The parent <see cref="UIElement"/></param>
		public DependentImageAndTextButtonUIElement( IUIElementImageAndTextProvider provider, UIElement parent ) : base( parent )
		{
            // Throws ArgumentNullException for a null provider, so the element can never exist
            // without one.
            this.InitProvider( provider );
		}

        /// <summary>
        /// Creates a new instance with a provider and of a specified <see cref="UIElementButtonType"/>
        /// </summary>
        /// <param name="provider">The provider of <see cref="IUIElementImageAndTextProvider"/> members</param>
        /// <param name="parent">The parent <see cref="UIElement"/></param>
        /// <param name="buttonType">The type of button</param>
		public DependentImageAndTextButtonUIElement( IUIElementImageAndTextProvider provider, UIElement parent, UIElementButtonType buttonType ) : base( parent, buttonType )
		{
            this.InitProvider( provider );
		} 
        #endregion //Constructor

        #region Base Class Overrides

        #region SetProvider
        /// <summary>
        /// Initializes the provider
        /// </summary>
        /// <param name="provider">The provider of <see cref="IUIElementImageAndTextProvider"/> members</param>
        public void InitProvider( IUIElementImageAndTextProvider provider )
        {
            // Rejects null so that the Provider override always has a value for the base class to
            // read.
            if ( provider == null )
                throw new ArgumentNullException( Infragistics.Shared.SR.GetString( "LE_ArgumentNullException_40" ) );

            // Calling this again replaces the provider; the layout is not dirtied here, so the
            // caller has to trigger any repositioning.
            this.provider = provider;
        }
        #endregion //SetProvider

        #region Provider
        /// <summary>
        /// Returns the initialized provider
        /// </summary>
        protected override IUIElementImageAndTextProvider Provider
        {
            get
            {
                return this.provider;
            }
        }
        #endregion //Provider
        #endregion // Base Class Overrides        
	}
}
