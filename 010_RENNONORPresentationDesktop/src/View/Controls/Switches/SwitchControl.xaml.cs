/*
 * Builds a tappable switch view that flips a two-way bindable Checked flag on tap unless
 * IsControlUnavailable is true, and copies TextOn or TextOff into Text whenever Checked changes.
 * Text is not recomputed when TextOn or TextOff are set; only a Checked change refreshes it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.Converters;

namespace RENNONOR.Presentation.Desktop.View.Controls.Switches
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SwitchControl : ContentView
	{
		#region bindable properties

		/// <summary>
		/// Two-way by default, so a toggle made by tapping flows back to the bound source.
		/// </summary>
		public static readonly BindableProperty CheckedProperty = BindableProperty.Create(
			"Checked",
			typeof(bool),
			typeof(SwitchControl),
			default(bool),
			BindingMode.TwoWay,
			null,
			CheckedPropertyChanged);

		public static readonly BindableProperty TextOnProperty = BindableProperty.Create(
			"TextOn",
			typeof(string),
			typeof(SwitchControl));

		public static readonly BindableProperty TextOffProperty = BindableProperty.Create(
			"TextOff",
			typeof(string),
			typeof(SwitchControl));

		/// <summary>
		/// The empty default stays shown until Checked first changes, because the callback does not
		/// run for the initial false.
		/// </summary>
		public static readonly BindableProperty TextProperty = BindableProperty.Create(
			"Text",
			typeof(string),
			typeof(SwitchControl),
			defaultValue: "");

		public static readonly BindableProperty IsControlUnavailableProperty = BindableProperty.Create(
			"IsControlUnavailable",
			typeof(bool),
			typeof(SwitchControl));

		#endregion

		public SwitchControl()
		{
			InitializeComponent();
		}

		#region property

		public bool Checked
		{
			get { return (bool)GetValue(CheckedProperty); }
			set { SetValue(CheckedProperty, value); }
		}

		/// <summary>
		/// Runs only when Checked takes a different value; for example, false to true sets Text to
		/// TextOn, and a null TextOn makes Text null.
		/// </summary>
		public static void CheckedPropertyChanged(BindableObject obj, object oldValue, object newValue)
		{
			var control = (SwitchControl)obj;
			if (newValue is bool)
			{
				bool state = (bool)newValue;
				if (state) control.Text = control.TextOn;
				else control.Text = control.TextOff;
			}
		}

		public string TextOn
		{
			get { return (string)GetValue(TextOnProperty); }
			set { SetValue(TextOnProperty, value); }
		}

		public string TextOff
		{
			get { return (string)GetValue(TextOffProperty); }
			set { SetValue(TextOffProperty, value); }
		}

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public bool IsControlUnavailable
		{
			get { return (bool)GetValue(IsControlUnavailableProperty); }
			set { SetValue(IsControlUnavailableProperty, value); }
		}

		#endregion

		#region event

		/// <summary>
		/// Setting Checked here fires CheckedPropertyChanged, which updates Text.
		/// </summary>
		public void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
			if (!IsControlUnavailable)
				Checked = !Checked;
		}

		#endregion
	}
}
