/*
 * A content view with a numeric value, an on/off state and a label, all exposed as bindable
 * properties, where a tap flips the on/off state.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Converters;
using RENNONOR.Model;

namespace RENNONOR.View.S700v2.Controls
{
    public partial class FlatSliderSwitchControl : ContentView
    {
        /// <summary>
        /// Binds two-way by default, so a change made in the control flows back to the bound source
        /// without setting a mode in each binding.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double),
            typeof(FlatSliderSwitchControl), default(double), BindingMode.TwoWay);

        public double Value
        {
            set => SetValue(ValueProperty, value);
            get => (double)GetValue(ValueProperty);
        }

        public static readonly BindableProperty CheckedProperty = BindableProperty.Create(nameof(Checked), typeof(bool),
            typeof(FlatSliderSwitchControl), default(bool), BindingMode.TwoWay);

        public bool Checked
        {
            set => SetValue(CheckedProperty, value);
            get => (bool)GetValue(CheckedProperty);
        }

        /// <summary>
        /// One-way by default: the control shows the label but never writes it back.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string),
            typeof(FlatSliderSwitchControl), default(string), BindingMode.OneWay);

        public string Text
        {
            set => SetValue(TextProperty, value);
            get => (string)GetValue(TextProperty);
        }

        public FlatSliderSwitchControl()
        {
			InitializeComponent();
		}

        public void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Writing through the property calls SetValue, so with Checked's default two-way
            // binding each tap's new state reaches the bound source.
            Checked = !Checked;
        }
	}
}
