using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Halo {
    public partial class HomeScreen : ContentPage {
        /// <summary>
        /// Runs when the page is built without precompiled markup: the layout is parsed at runtime,
        /// then each named element is looked up so the screen's code can reach it.
        /// </summary>
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::RENNONOR.Presentation.Desktop.View.Halo.HomeScreen));
            // The lookups depend on the markup loaded above; each name must match an x:Name in the
            // markup, and a name that is not found leaves its field null.
            this.@this = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ContentPage>(((global::Xamarin.Forms.Element)(this)), "this");
            this.EqualizerTab = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RENNONOR.Presentation.Desktop.View.Halo.Tabs.EqualizerTab>(((global::Xamarin.Forms.Element)(this)), "EqualizerTab");
            this.alertDialog = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RENNONOR.Presentation.Desktop.View.Dialogs.AlertDialog>(((global::Xamarin.Forms.Element)(this)), "alertDialog");
            this.settingsDialog = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RENNONOR.Presentation.Desktop.View.Dialogs.Halo.SettingsDialog>(((global::Xamarin.Forms.Element)(this)), "settingsDialog");
            this.alertDiagnosticsDialog = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RENNONOR.Presentation.Desktop.View.Dialogs.AlertDiagnosticsDialog>(((global::Xamarin.Forms.Element)(this)), "alertDiagnosticsDialog");
            // Uses the same AlertDialog type as alertDialog but is a separate instance under its
            // own name.
            this.softwareAlertDialog = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RENNONOR.Presentation.Desktop.View.Dialogs.AlertDialog>(((global::Xamarin.Forms.Element)(this)), "softwareAlertDialog");
        }
    }
}
