/*
 * Base for devices that are recognised but not supported: it fills the naming overrides with fixed
 * placeholder text and exposes a one-item endpoint list built from ApplicationEndpoint, which each
 * subclass constructor assigns.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.UnsupportedProducts
{
    public abstract class UnsupportedProduct : Product
    {
        #region CONSTRUCTOR

        protected UnsupportedProduct() : base() { }

        #endregion

        #region VISIBLE

        #region PROPERTIES

        #region PUBLIC PROPERTIES

        #region OVERRIDE

        /// <summary>
        /// The subclasses shown keep these placeholder names rather than giving their own.
        /// </summary>
        public override string CodeName => "Generic";

        public override string MarketingName => "Generic";

        public override string ConsoleName => "N/A";

        #endregion
        
        #endregion
        
        #endregion

        #endregion
        
        #region HIDDEN
        
        #region FIELDS

        /// <summary>
        /// Null until Endpoints is first read, then the one cached list.
        /// </summary>
        private List<ProductEndpoint> _endpoints;

        #endregion
        
        #region PROPERTIES

        #region PUBLIC PROPERTIES

        #region OVERRIDE

        public override List<ProductEndpoint> Endpoints
        {
            get
            {
                // The list is created on first read and cached: it holds whatever
                // ApplicationEndpoint was at that moment, null included, and later assignments to
                // ApplicationEndpoint are not reflected in it.
                if (_endpoints == null)
                {
                    _endpoints = new List<ProductEndpoint> { ApplicationEndpoint };
                }

                return _endpoints;
            }
        }

        #endregion
        
        #endregion

        #endregion
        
        #endregion
    }
}
