/*
 * Supplies the WPF build's product catalogue as two lazily built sets: products the app supports
 * and products it lists as unsupported. The assembly attribute registers ProductRegistry with the
 * Xamarin.Forms DependencyService, so shared code can obtain it through IProductRegistry. Each
 * property builds its set on the first get and returns that same instance afterwards. The two
 * getters share no state and can be called in any order.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Atlas;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Flagship;
using RENNONOR.Core.Products.S700v1;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Products.S700v2.Quick7MPP;
using RENNONOR.Core.Products.UnsupportedProducts.S600v2;
using RENNONOR.Core.Products.UnsupportedProducts.S6;
using RENNONOR.Core.Products.UnsupportedProducts.Quick7;
using RENNONOR.Core.Products.UnsupportedProducts.Elite800;
using RENNONOR.Core.Products.UnsupportedProducts.Gto;
using RENNONOR.Core.Products.UnsupportedProducts.Jaguar;
using RENNONOR.Core.Products.UnsupportedProducts.Jetta;
using RENNONOR.Core.Products.UnsupportedProducts.Laser;
using RENNONOR.Core.Products.UnsupportedProducts.Stealth420;
using RENNONOR.Core.Products.UnsupportedProducts.Stealth500;
using RENNONOR.Core.Products.UnsupportedProducts.Stealth520;
using RENNONOR.Core.Products.UnsupportedProducts.S700v1;
using RENNONOR.Core.Products.UnsupportedProducts.S700v2;
using RENNONOR.Core.Products.UnsupportedProducts.Tac;
using RENNONOR.Core.Products.UnsupportedProducts.PX51;
using RENNONOR.Core.Products.UnsupportedProducts.XP510;
using RENNONOR.Core.Products.UnsupportedProducts.Phantom;
using RENNONOR.Core.Products.UnsupportedProducts.Luger;
using RENNONOR.Core.Products.UnsupportedProducts.Boomstick;
using RENNONOR.Core.Products.UnsupportedProducts.Z300;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.Platform.ProductRegistry))]

namespace RENNONOR.App.WPF.Platform
{
    /// <summary>
    /// Implements IProductRegistry. Each set holds one new instance of each listed product class,
    /// created once per ProductRegistry object.
    /// </summary>
    public class ProductRegistry : IProductRegistry
    {
        #region Public Methods
        /// <summary>
        /// Backing field for SupportedProducts; it stays null until the first get fills it.
        /// </summary>
        private HashSet<Product> _supportedProducts;
        /// <summary>
        /// Backing field for UnsupportedProducts; it stays null until its own first get,
        /// independent of the supported set.
        /// </summary>
        private HashSet<Product> _unsupportedProducts;

        /// <summary>
        /// Returns the live set rather than a copy, so a caller that adds or removes items changes
        /// what every later caller of this property sees.
        /// </summary>
        public HashSet<Product> SupportedProducts
        {
            get
            {
                // Lazy initialisation: the collection initializer runs only while the field is
                // null, so these products are constructed at most once per registry.
                if (_supportedProducts == null)
                {
                    // Only the four Halo variants are in the supported set. The HashSet keeps a
                    // single entry for any items that Product's equality treats as the same.
                    _supportedProducts = new HashSet<Product>
                    {
                       new HaloXTXProduct(),
                       new HaloXRXProduct(),
                       new HaloPTXProduct(),
                       new HaloPRXProduct(),
                    };
                }
                return _supportedProducts;
            }
        }

        /// <summary>
        /// Behaves like SupportedProducts, with the same lazy, live, shared-instance rules, but for
        /// the products the app lists as unsupported.
        /// </summary>
        public HashSet<Product> UnsupportedProducts
        {
            get
            {
                if (_unsupportedProducts == null)
                {
                    // Nothing here checks for overlap with SupportedProducts. When a product moves
                    // between the two lists, whoever edits them must keep it out of the other
                    // list.
                    _unsupportedProducts = new HashSet<Product>
                    {
                        new LongbowRXProduct(),
                        new LongbowTXProduct(),
                        new DaggerProduct(),
                        new FlagshipRXProduct(),
                        new FlagshipTXProduct(),
                        new Stealth420XRXProduct(),
                        new Stealth420XTXProduct(),
                        new Stealth520RXProduct(),
                        new Stealth520TXProduct(),
                        new GtoRXProduct(),
                        new GtoTXProduct(),
                        new Z300TXProduct(),
                        new PX51RXProduct(),
                        new XP510RXProduct(),
                        new PhantomRXProduct(),
                        new Elite800RXProduct(),
                        new Elite800PTXProduct(),
                        new Elite800XRXProduct(),
                        new Elite800XTXProduct(),
                        new Stealth500XRXProduct(),
                        new Stealth500XTXProduct(),
                        new TacTXProduct(),
                        new BoomstickTXProduct(),
                        new LugerXProduct(),
                        new JettaRXProduct(),
                        new JaguarRXProduct(),
                        new JaguarTXProduct(),
                        new LaserRXProduct(),
                        new S700v1XProduct(),
                        new S700v1PProduct(),
                        new S700v1PTXProduct(),
                        new S700v2XProduct(),
                        new S700v2PProduct(),
                        new S700v2PTXProduct(),
                        new S700Gv2PTXProduct(),
                        new ViperXProduct(),
                        new ViperPProduct(),
                        new S600v2XProduct(),
                        new S600v2PRXProduct(),
                        new S600v2PTXProduct(),
                        new S600DDv2PRXProduct(),
                        new S600Gv2PTXProduct(),
                        new ReS600v2PRXProduct(),
                        new ReS600v2XProduct(),
                        new Quick7XProduct(),
                        new Quick7MPPTXProduct(),
                        new Quick7MPPTXPSProduct(),
                        new Quick7MXPTXProduct(),
                        new Quick7MXPTXBlueProduct(),
                        new Quick7PRXProduct(),
                        new QuikMPPRXProduct(),
                        new Quick7MXPRXBlackProduct(),
                        new Quick7MXPWRXBlackProduct(),
                        new Quick7MXPRXBlueProduct(),
                        new Quick7MXPWRXBlueProduct(),
                        new S6PlusXRXProduct(),
                        new S6PlusXTXProduct(),
                        new S6MinusPRXProduct(),
                        new S6MinusPTXProduct(),
                        new S6PlusPRXProduct(),
                        new S6PlusPTXProduct(),
                        new S6PlusPTXPSProduct(),
                        new S6MinusXRXProduct(),
                        new S6MinusXRXWhiteProduct(),
                        new S6MinusXTXProduct(),
                        new S6MinusXTXWhiteProduct(),
                        new S6PlusXRXCamoProduct(),
                        new S6PlusXRXRedProduct(),
                        new S6PlusXTXCamoProduct(),
                        new S6PlusXTXRedProduct(),
                        new S6PlusXRXTealProduct(),
                        new S6PlusXTXTealProduct(),
                        new S6PlusXRXPeachProduct(),
                        new S6PlusXTXPeachProduct(),
                    };
                }
                // Every call after the first returns this same instance, as with
                // SupportedProducts.
                return _unsupportedProducts;
            }
        }

        #endregion
    }
}
