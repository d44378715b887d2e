/*
 * A Xamarin.Forms dropdown whose open state lives in one of two flags, chosen by IsReverse: IsOpen
 * for a list that opens downward, IsOpenReverse for one that opens upward. A tap on the anchor
 * flips the active flag, and both flags share OnIsOpenChanged, which reshapes the background
 * corners and swaps the anchor image. Picking an item, whether by a list tap or by
 * ItemClickedCommand, flips the flag back and writes SelectedItem, which binds two-way. Turning
 * IsEnabledControl off forces the active flag false and shows a disabled image.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.Converters;
using RENNONOR.Presentation.Desktop.View.Controls.DropdownControls;

namespace RENNONOR.Presentation.Desktop.View.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DropDownControl : ContentView
	{
		public static readonly BindableProperty ItemsProperty = BindableProperty.Create("Items", typeof(List<string>), typeof(DropDownControl), new List<string>());
		private const string DROPDOWN_OPEN_IMAGE = "Assets/ic_dropdown_open.png";
		private const string DROPDOWN_CLOSE_IMAGE = "Assets/ic_dropdown_close.png";
		private const string DROPDOWN_DISABLED_IMAGE = "Assets/ic_dropdown_close_disabled.png";
		private ICommand _itemClickedCommand;
		/// <summary>
		/// Plain CLR property, not bindable, so bindings cannot drive it. ToggleBoolean, Close and
		/// the disable path read it to choose which flag to change, and OnIsOpenChanged reads it at
		/// the moment of change, so it should be set before the control opens.
		/// </summary>
		public bool IsReverse { get; set; }
		public List<string> Items
		{
			get { return GetValue(ItemsProperty) as List<string>; }
			set { SetValue(ItemsProperty, value); }
		}
		public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create("SelectedItem", typeof(string), typeof(DropDownControl), null, BindingMode.TwoWay);
		public string SelectedItem
		{
			get { return (string)GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}
		public static readonly BindableProperty IsOpenReverseProperty = BindableProperty.Create("IsOpenReverse", typeof(bool), typeof(DropDownControl), false, BindingMode.OneWay, null, OnIsOpenChanged);
		public bool IsOpenReverse
		{
			get { return (bool)GetValue(IsOpenReverseProperty); }
			set { SetValue(IsOpenReverseProperty, value); }
		}
		public static readonly BindableProperty TooltipTextProperty = BindableProperty.Create("TooltipText", typeof(string), typeof(DropDownControl), string.Empty, BindingMode.OneWay);
		public string TooltipText
		{
			get { return (string)GetValue(TooltipTextProperty); }
			set { SetValue(TooltipTextProperty, value); }
		}

		public static readonly BindableProperty IsOpenProperty = BindableProperty.Create("IsOpen", typeof(bool), typeof(DropDownControl), false, BindingMode.OneWay, null, OnIsOpenChanged);
		public bool IsOpen
		{
			get { return (bool)GetValue(IsOpenProperty); }
			set { SetValue(IsOpenProperty, value); }
		}

		/// <summary>
		/// Runs for both IsOpen and IsOpenReverse. The corner shape follows IsReverse, not which
		/// property fired.
		/// </summary>
		public static void OnIsOpenChanged(BindableObject obj, object oldValue, object newValue)
		{
			var dropDownControl = (DropDownControl)obj;
			if (newValue is bool)
			{
				var val = (bool)newValue;
				if (val)
				{
					// CornerRadius takes topLeft, topRight, bottomLeft, bottomRight. Opening
					// downward gives (4,4,0,0), which squares the bottom edge so the list can join
					// it. Opening upward gives (0,0,4,4), which squares the top edge instead.
					dropDownControl.CornerBackgroundBoxView.CornerRadius = dropDownControl.IsReverse ? new CornerRadius(0, 0, 4, 4) : new CornerRadius(4, 4, 0, 0);
					dropDownControl.AnchorImage.Source = ImageSource.FromFile(DROPDOWN_OPEN_IMAGE);
				}
				else
				{
					dropDownControl.CornerBackgroundBoxView.CornerRadius = new CornerRadius(4);
					dropDownControl.AnchorImage.Source = ImageSource.FromFile(DROPDOWN_CLOSE_IMAGE);
				}
			}
		}

		public static readonly BindableProperty IsEnabledControlProperty = BindableProperty.Create("IsEnabledControl", typeof(bool), typeof(DropDownControl), true, BindingMode.OneWay, null, OnIsEnabledControlChanged);
		public bool IsEnabledControl
		{
			get { return (bool)GetValue(IsEnabledControlProperty); }
			set { SetValue(IsEnabledControlProperty, value); }
		}
		/// <summary>
		/// On disable, the active flag is cleared first. That fires OnIsOpenChanged, which sets the
		/// close image, and the next step then overwrites it with the disabled image. Reversing the
		/// order would leave the close image showing.
		/// </summary>
		public static void OnIsEnabledControlChanged(BindableObject obj, object oldValue, object newValue)
		{
			var dropDownControl = (DropDownControl)obj;
			if (newValue is bool)
			{
				var val = (bool)newValue;
				if (val)
				{
					dropDownControl.AnchorImage.Source = ImageSource.FromFile(DROPDOWN_CLOSE_IMAGE);
				}
				else
				{
					if (dropDownControl.IsReverse)
					{
						dropDownControl.IsOpenReverse = false;
					}
					else
					{
						dropDownControl.IsOpen = false;
					}
					dropDownControl.AnchorImage.Source = ImageSource.FromFile(DROPDOWN_DISABLED_IMAGE);
				}
			}
		}
		public static readonly BindableProperty DropDownWidthProperty = BindableProperty.Create("DropDownWidth", typeof(int), typeof(DropDownControl), 0);
		public int DropDownWidth
		{
			get { return (int)GetValue(DropDownWidthProperty); }
			set { SetValue(DropDownWidthProperty, value); }
		}
		public DropDownControl()
		{
			InitializeComponent();
		}
		public void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
			// Only anchor taps check IsEnabledControl. Item taps and ItemClickedCommand still
			// toggle when the control is disabled.
			if (!IsEnabledControl) { return; }
			ToggleBoolean();
		}
		void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			// The toggle runs before the equality check, so picking the already selected item
			// still closes the list. The check then skips writing an unchanged value through the
			// two-way binding.
			ToggleBoolean();
			if (SelectedItem == e.Item.ToString()) { return; }
			SelectedItem = e.Item.ToString();
		}
		void ItemClicked(string item)
		{
			ToggleBoolean();
			if (SelectedItem == item) { return; }
			SelectedItem = item;
		}
		/// <summary>
		/// Flips whichever flag IsReverse selects. From the item handlers this closes an open list.
		/// </summary>
		void ToggleBoolean()
		{
			if (IsReverse)
			{
				IsOpenReverse = !IsOpenReverse;
			}
			else
			{
				IsOpen = !IsOpen;
			}
		}
		/// <summary>
		/// Sets the active flag to false no matter what it held, unlike ToggleBoolean.
		/// </summary>
		public void Close()
		{
			if (IsReverse)
			{
				IsOpenReverse = false;
			}
			else
			{
				IsOpen = false;
			}
		}
		/// <summary>
		/// Created on first access and cached in _itemClickedCommand. The command parameter is
		/// turned into its string form and passed to ItemClicked.
		/// </summary>
		public ICommand ItemClickedCommand => _itemClickedCommand ?? (_itemClickedCommand = new Command((args) => { ItemClicked(args.ToString()); }));
	}
}
