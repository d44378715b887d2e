/*
 * A Xamarin.Forms ContentView whose layout is declared entirely in its paired XAML, with no
 * behaviour added in code.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.DropdownControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DropdownOptionEmptyCell : ContentView
    {
        public DropdownOptionEmptyCell()
        {
            // Builds the child elements declared in the XAML.
            InitializeComponent();
        }
    }
}
