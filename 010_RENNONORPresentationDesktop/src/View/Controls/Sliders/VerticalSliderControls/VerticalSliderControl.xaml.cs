/*
 * Code-behind for a XAML view that exposes a slider value and a height as bindable properties; the
 * constructor only loads the compiled markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Sliders.VerticalSliderControls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VerticalSliderControl : ContentView
	{
		/// <summary>
		/// Defaults to 0.5; two-way binding lets changes made inside the control reach the bound
		/// source.
		/// </summary>
		public static readonly BindableProperty ValueProperty =
			BindableProperty.Create(
				nameof(Value),
				typeof(double),
				typeof(VerticalSliderControl),
				0.5,
				BindingMode.TwoWay);

		public double Value
		{
			get => (double)GetValue(ValueProperty);
			set => SetValue(ValueProperty, value);
		}

		/// <summary>
		/// Defaults to 200 and flows one way, from the source to the control.
		/// </summary>
		public static readonly BindableProperty SliderHeightProperty = BindableProperty.Create(
			nameof(SliderHeight),
			typeof(int),
			typeof(VerticalSliderControl),
			200,
			BindingMode.OneWay);

		public int SliderHeight
		{
			get => (int) GetValue(SliderHeightProperty);
			set => SetValue(SliderHeightProperty, value);
		}

		public VerticalSliderControl()
		{
			InitializeComponent();
		}
	}
}
