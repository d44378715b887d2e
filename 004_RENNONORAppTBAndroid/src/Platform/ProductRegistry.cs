/*
 * Lists which product models this build treats as supported and which as unsupported. Each set is
 * built on first read and cached, so later reads return the same instance and changes to it
 * persist.
 */
using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.S700v1;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.S700v2.Quick7MPP;
using RENNONOR.Core.Products.S700v2.Quick7MXP;
using RENNONOR.Core.Products.UnsupportedProducts.Elite800;
using RENNONOR.Core.Products.Viper;

namespace RENNONOR.App.TB.Android.Platform
{
    public class ProductRegistry : IProductRegistry
	{
		/// <summary>
		/// Both fields stay null until the matching property is first read.
		/// </summary>
		HashSet<Product> _supportedProducts;
		HashSet<Product> _unsupportedProducts;

		public HashSet<Product> SupportedProducts =>
			_supportedProducts ??= new HashSet<Product>
			{
                new AirChattyProduct(),
				new AirPearlProduct(),
                new QuikMPPRXProduct(),
				new Quik7MXPRXBlackProduct(),
				new Quik7MXPRXBlueProduct(),
				new S700v1XProduct(),
				new S700v1PProduct(),
				new S700v2XProduct(),
				new S700v2PProduct(),				
				new ViperXProduct(),
				new ViperPProduct(),
				new HaloXRXProduct(),
				new HaloPRXProduct(),
			};

		/// <summary>
		/// Only the Elite800 product is listed here, apart from the thirteen supported models.
		/// </summary>
		public HashSet<Product> UnsupportedProducts =>
			_unsupportedProducts ??= new HashSet<Product>
			{
				new Elite800RXProduct(),
			};
	}
}
