/*
 * Mobile view model that accepts its product as an untyped start argument, stores it in Product,
 * then starts the base view model.
 */
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.ViewModel;

namespace RENNONOR.Presentation.Mobile.ViewModel
{
    /// <summary>
    /// Mobile base and product view model.
    /// </summary>
    public abstract class MobileObjectViewModel : MobileBaseViewModel<object>
    {
        public Product Product
        {
            get;
            set;
        }


        /// <summary>
        /// Initialize view model
        /// </summary>
        public override async Task Start(object productObject)
        {
            // A non-Product argument leaves any earlier Product in place. Product must be set by
            // this point, because the next line reads its type.
            if (productObject is Product product)
            {
                Product = product;
            }
            Logger.T(Product.GetType().Name);
            await base.Start();
        }

        protected override void Resign(ViewModelResults results)
        {
            Logger.T("");
            base.Resign(results);
        }
    }
}
