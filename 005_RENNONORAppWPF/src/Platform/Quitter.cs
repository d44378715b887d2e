/*
 * Implements IQuitter by asking the current Xamarin.Forms application to quit.
 */
using Xamarin.Forms;
using RENNONOR.Core.Platform;

namespace RENNONOR.app.WPF.Platform
{
    public class Quitter : IQuitter
    {
        public void Quit()
        {
            Application.Current.Quit();
        }
    }
}
