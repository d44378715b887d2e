/*
 * Represents one row of a dropdown list. When the bound SelectedItem equals the row's label text,
 * the text turns grey; otherwise it is white. ShowHighlight switches the background between two
 * app resource colors, and a tap passes the label text to ClickedCommand.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.DropdownControls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DropdownCell : ContentView
	{
		public DropdownCell()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Default is null, so taps do nothing until a command is bound.
		/// </summary>
		public static BindableProperty ClickedCommandProperty = BindableProperty.Create("ClickedCommand",
			typeof(ICommand), typeof(DropdownCell), null, BindingMode.OneWay);

		public ICommand ClickedCommand
		{
			get => (ICommand)GetValue(ClickedCommandProperty);
			set => SetValue(ClickedCommandProperty, value);
		}

		public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(
			propertyName: "SelectedItem",
			returnType: typeof(string),
			declaringType: typeof(DropdownCell),
			defaultValue: "",
			defaultBindingMode: BindingMode.OneWay,
			propertyChanged: SelectedItemChanged);

		public string SelectedItem
		{
			get => (string)GetValue(SelectedItemProperty);
			set => SetValue(SelectedItemProperty, value);
		}

		public static void SelectedItemChanged(BindableObject obj, object oldValue, object newValue)
		{
			var cell = (DropdownCell)obj;
			// Non-string values such as null leave the current text color unchanged.
			if (newValue is string item)
			{
				// The comparison uses the label text at the moment SelectedItem changes.
				if (item == cell.lbl.Text)
				{
					Application.Current.Resources.TryGetValue("CoolGray", out var coolGray);
					cell.lbl.TextColor = (Color)coolGray;
				}
				else
					cell.lbl.TextColor = Color.White;
			}
		}

		public void ShowHighlight(bool showHighlight)
		{
			// True paints the hover or highlight shade, and false restores the normal row
			// background.
			if (showHighlight)
			{
				Application.Current.Resources.TryGetValue("RatGrayColor", out var ratGrayColor);
				lblBackground.BackgroundColor = (Color)ratGrayColor;
			}
			else
			{
				Application.Current.Resources.TryGetValue("DarkDimGray", out var dimGray);
				lblBackground.BackgroundColor = (Color)dimGray;
			}
		}

		void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
			// The command parameter is the row's own text, which lets one command serve every
			// cell.
			ClickedCommand?.Execute(lbl.Text);
		}
	}
}
