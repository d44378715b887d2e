using RENNONOR.Products;

namespace RENNONOR.ViewModel
{
   public class LandingViewModelResults : ViewModelResults
   {
      public Product Product { get; private set; }

      public LandingViewModelResults(BaseViewModel vm, Product product) : base(vm)
      {
         Product = product;
      }
   }

   public class ViewModelResults
   {
      public BaseViewModel ViewModel { get; private set; }

      public ViewModelResults(BaseViewModel vm)
      {
         ViewModel = vm;
      }
   }
}
