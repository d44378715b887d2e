// Stand-in for Xamarin.Forms.Platform.WPF (not served): the WPF controls its renderers create.
using System.Windows.Controls;

namespace Xamarin.Forms.Platform.WPF
{
    public class FormsTextBox : TextBox
    {
    }

    public class FormsButton : System.Windows.Controls.Button
    {
    }

    /// <summary>
    /// The WPF panel a Forms layout is drawn in.
    /// </summary>
    public class FormsPanel : Panel
    {
    }
}
