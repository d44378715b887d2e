using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB
{
	public partial class SelriMexApp : Application
	{
	}
}
