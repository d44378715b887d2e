/*
 * A mode screen for an S700v2P product that works only in PlayStation mode. Start stores the
 * product, fixes DualMode to PLAYSTATION and selects the product's current function before
 * base.Start runs. A choice made on the screen is written to
 * S700v2Product.RemappableButtonFunction, whatever mode is passed.
 */
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.S700v2.IOMessages.DIAG;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Mode.S700v2;
using System.Threading.Tasks;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.S700v2.S700v2P
{
    public class ModeS700v2PMobileViewModel : ModeS700v2MobileViewModel
    {
        protected S700v2PProduct S700v2PProduct { get; set; }

        public ModeS700v2PMobileViewModel()
        {

        }

        public override async Task Start(Product product)
        {
            S700v2PProduct = product as S700v2PProduct;
            
            DualMode = DUAL_MODE.PLAYSTATION;
            PresetMode = S700v2PProduct.RemappableButtonFunction;

            // The count check skips the rebuild when an earlier Start has already filled the list.
            if(PresetModeList.Count == 0)
                SetPresetModeList();

            await base.Start(product);                                    
        }

        protected override void OnPresetModeChanged(DUAL_MODE mode, Option<S700V2_REMAPPABLE_BUTTON_FUNCTION> newOption)
        {
            S700v2Product.RemappableButtonFunction = newOption.Type;
        }
    }
}
