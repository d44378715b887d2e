/*
 * Xamarin.Forms view for a pairing guide dialog, exposing two command hooks and a visibility flag
 * as bindable properties that a host can bind. Setting the flag to a new value shows or hides the
 * view by copying it onto IsVisible.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.Localization;

namespace RENNONOR.Presentation.Desktop.View.Dialogs.Halo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PairingGuideDialog : ContentView
	{
		/// <summary>
		/// Defaults to null; OneWay means the view reads the bound command but never writes one
		/// back to the source.
		/// </summary>
		public static readonly BindableProperty CloseClickedCommandProperty = BindableProperty.Create(propertyName: nameof(CloseClickedCommand),
																						declaringType: typeof(PairingGuideDialog),
																						returnType: typeof(ICommand),
																						defaultValue: null,
																						defaultBindingMode: BindingMode.OneWay);

		public ICommand CloseClickedCommand
		{
			get => (ICommand)GetValue(CloseClickedCommandProperty);
			set =>  SetValue(CloseClickedCommandProperty, value);
		}

		public static readonly BindableProperty EasterEggsClickedCommandProperty = BindableProperty.Create(propertyName: nameof(EasterEggsClickedCommand),
																						declaringType: typeof(PairingGuideDialog),
																						returnType: typeof(ICommand),
																						defaultValue: null,
																						defaultBindingMode: BindingMode.OneWay);

		public ICommand EasterEggsClickedCommand
		{
			get => (ICommand)GetValue(EasterEggsClickedCommandProperty);
			set =>  SetValue(EasterEggsClickedCommandProperty, value);
		}

		/// <summary>
		/// TwoWay lets the source see changes made to the flag on this side. The callback runs only
		/// when the value changes, so the default false by itself does not hide the view.
		/// </summary>
		public static readonly BindableProperty IsPairingGuideDialogVisibleProperty = BindableProperty.Create(propertyName: nameof(IsPairingGuideDialogVisible),
																						declaringType: typeof(PairingGuideDialog),
																						returnType: typeof(bool),
																						propertyChanged: OnIsPairingGuideDialogVisibleChanged,
																						defaultValue: false,
																						defaultBindingMode: BindingMode.TwoWay);

		public bool IsPairingGuideDialogVisible
		{
			get => (bool)GetValue(IsPairingGuideDialogVisibleProperty);
			set =>  SetValue(IsPairingGuideDialogVisibleProperty, value);
		}

		/// <summary>
		/// Copies the new value onto IsVisible; the as-cast skips any bindable that is not this
		/// dialog.
		/// </summary>
		static void OnIsPairingGuideDialogVisibleChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable != null)
			{
				var control = bindable as PairingGuideDialog;
				if (control != null)
				{
					control.IsVisible = (bool)newValue;
				}
			}
		}

		public PairingGuideDialog()
		{
			// Builds the child elements declared in the compiled XAML.
			InitializeComponent();
		}
	}
}
