using RENNONOR.Core.Products;

namespace RENNONOR.Core.ViewModel
{
    /// <summary>
    /// Results returned from resigning from a view model.
    /// </summary>
    public class ViewModelResults
    {
        /// <summary>
        /// Null means no product came back; BaseViewModel.Resign treats that as the device being
        /// unplugged.
        /// </summary>
        public Product Product { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="product"></param>
        public ViewModelResults(Product product = null)
        {
            Product = product;
        }
    }
}
