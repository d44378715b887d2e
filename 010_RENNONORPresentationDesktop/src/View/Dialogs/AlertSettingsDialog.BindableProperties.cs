/*
 * Declares the bindable properties a parent binds into the dialog: button commands, unit choice,
 * version text, tooltip state and head measurements. It also loads the dialog's XAML at runtime.
 * Most properties flow one way from the binding source. The tooltip flag and the two measurement
 * strings are two-way, so edits in the dialog reach the source.
 */
using System.CodeDom.Compiler;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas;

namespace RENNONOR.Presentation.Desktop.View.Dialogs
{
  public partial class AlertSettingsDialog : ContentView
  {
    /// <summary>
    /// These command properties are given no default, so each one stays null until a command is
    /// bound to it.
    /// </summary>
    public static readonly BindableProperty CloseClickedCommandProperty = BindableProperty.Create(nameof (CloseClickedCommand), typeof (ICommand), typeof (AlertSettingsDialog), defaultBindingMode: BindingMode.OneWay);
    public static readonly BindableProperty CmButtonClickedCommandProperty = BindableProperty.Create(nameof (CmButtonClickedCommand), typeof (ICommand), typeof (AlertSettingsDialog), defaultBindingMode: BindingMode.OneWay);
    public static readonly BindableProperty InchButtonClickedCommandProperty = BindableProperty.Create(nameof (InchButtonClickedCommand), typeof (ICommand), typeof (AlertSettingsDialog), defaultBindingMode: BindingMode.OneWay);
    public static readonly BindableProperty RestoreButtonClickedCommandProperty = BindableProperty.Create(nameof (RestoreButtonClickedCommand), typeof (ICommand), typeof (AlertSettingsDialog), defaultBindingMode: BindingMode.OneWay);
    public static readonly BindableProperty UpdateFirmwareButtonClickedCommandProperty = BindableProperty.Create(nameof (UpdateFirmwareButtonClickedCommand), typeof (ICommand), typeof (AlertSettingsDialog), defaultBindingMode: BindingMode.OneWay);
    /// <summary>
    /// Defaults to MetricType.cm until a binding source supplies another value.
    /// </summary>
    public static readonly BindableProperty MetricTypeButtonProperty = BindableProperty.Create(nameof (MetricTypeButton), typeof (MetricType), typeof (AlertSettingsDialog), MetricType.cm, defaultBindingMode: BindingMode.OneWay);
    public static readonly BindableProperty CurrentVersionProperty = BindableProperty.Create(nameof (CurrentVersion), typeof (string), typeof (AlertSettingsDialog), defaultBindingMode: BindingMode.OneWay);
    public static readonly BindableProperty NewVersionProperty = BindableProperty.Create(nameof (NewVersion), typeof (string), typeof (AlertSettingsDialog), defaultBindingMode: BindingMode.OneWay);
    public static readonly BindableProperty VersionDetailsProperty = BindableProperty.Create(nameof (VersionDetails), typeof (string), typeof (AlertSettingsDialog), defaultBindingMode: BindingMode.OneWay);
    /// <summary>
    /// Defaults to false, so the new-version state is off until the source sets it.
    /// </summary>
    public static readonly BindableProperty HasNewVersionProperty = BindableProperty.Create(nameof (HasNewVersion), typeof (bool), typeof (AlertSettingsDialog), false, BindingMode.OneWay);
    /// <summary>
    /// Binds two-way by default, so a change made inside the dialog is written back to the bound
    /// source; the starting value is false.
    /// </summary>
    public static readonly BindableProperty ToolTipsEnabledProperty = BindableProperty.Create(nameof (ToolTipsEnabled), typeof (bool), typeof (AlertSettingsDialog), false, BindingMode.TwoWay);
    /// <summary>
    /// The measurements are held as strings, so text entered in the dialog goes back through the
    /// two-way binding as typed; nothing here parses it into a number.
    /// </summary>
    public static readonly BindableProperty HeadCircumferenceProperty = BindableProperty.Create(nameof (HeadCircumference), typeof (string), typeof (AlertSettingsDialog), defaultBindingMode: BindingMode.TwoWay);
    public static readonly BindableProperty HeadInterAuralArcProperty = BindableProperty.Create(nameof (HeadInterAuralArc), typeof (string), typeof (AlertSettingsDialog), defaultBindingMode: BindingMode.TwoWay);
    public static readonly BindableProperty NewVersionTextProperty = BindableProperty.Create(nameof (NewVersionText), typeof (string), typeof (AlertSettingsDialog), defaultBindingMode: BindingMode.OneWay);
    /// <summary>
    /// Both bounds default to 0.0f, so they are equal until bound; nothing in these declarations
    /// keeps the minimum at or below the maximum.
    /// </summary>
    public static readonly BindableProperty HeadCircumferenceMaxProperty = BindableProperty.Create(nameof (HeadCircumferenceMax), typeof (float), typeof (AlertSettingsDialog), 0.0f, BindingMode.OneWay);
    public static readonly BindableProperty HeadCircumferenceMinProperty = BindableProperty.Create(nameof (HeadCircumferenceMin), typeof (float), typeof (AlertSettingsDialog), 0.0f, BindingMode.OneWay);
    /// <summary>
    /// Holds the element named "this" from the loaded XAML; it is unset until
    /// __InitComponentRuntime has run.
    /// </summary>
    private ContentView @this;

    private void __InitComponentRuntime()
    {
      // Builds the element tree described by the XAML for AlertSettingsDialog into this instance;
      // it must run first, because the name lookup searches only the loaded tree.
      Xamarin.Forms.Xaml.Extensions.LoadFromXaml<AlertSettingsDialog>(this, typeof (AlertSettingsDialog));
      // Stores the element named "this" in the field so later code can reach it without another
      // lookup.
      this.@this = this.FindByName<ContentView>("this");
    }
  }
}
