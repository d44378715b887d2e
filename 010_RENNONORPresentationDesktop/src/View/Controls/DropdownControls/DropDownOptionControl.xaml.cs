using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Core.Products;

namespace RENNONOR.Presentation.Desktop.View.Controls.DropdownControls
{
    /// <summary>
    /// Drop-down of Option entries (presets, functions, times): the header shows the selected
    /// entry's name, a tap opens the list below it (or above it when IsReverse), and a tap on an
    /// entry closes the list and makes it the SelectedItem, which flows back to the bound source.
    /// Entries are drawn by DropdownOptionCell; with IsPreset, title and empty entries get their
    /// own cells.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DropDownOptionControl : ContentView
    {
        #region Fields

        private ICommand _itemClickedCommand;
        private const string DROPDOWN_OPEN_IMAGE = "Assets/ic_dropdown_open.png";
        private const string DROPDOWN_CLOSE_IMAGE = "Assets/ic_dropdown_close.png";
        private const string DROPDOWN_DISABLED_IMAGE = "Assets/ic_dropdown_close_disabled.png";

        #endregion Fields

        #region Constructors

        public DropDownOptionControl()
        {
            InitializeComponent();
            SetItemTemplateSelector();
        }

        #endregion Constructors

        #region Bindable Properties

        /// <summary>
        /// A plain property: true opens the list above the header (IsOpenReverse), false below it
        /// (IsOpen).
        /// </summary>
        public bool IsReverse { get; set; }

        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create(nameof(Items), typeof(ObservableCollection<Option<byte>>),
                typeof(DropDownOptionControl), null, BindingMode.OneWay);

        public ObservableCollection<Option<byte>> Items
        {
            get => (ObservableCollection<Option<byte>>)GetValue(ItemsProperty);
            set => SetValue(ItemsProperty, value);
        }

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(Option<byte>),
                typeof(DropDownOptionControl), null, BindingMode.TwoWay);

        public Option<byte> SelectedItem
        {
            get => (Option<byte>)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// True draws title and empty entries with their own cells.
        /// </summary>
        public static readonly BindableProperty IsPresetProperty =
            BindableProperty.Create(nameof(IsPreset), typeof(bool),
                typeof(DropDownOptionControl), false, BindingMode.OneWay,
                propertyChanged: (obj, oldValue, newValue) => ((DropDownOptionControl)obj).SetItemTemplateSelector());

        public bool IsPreset
        {
            get => (bool)GetValue(IsPresetProperty);
            set => SetValue(IsPresetProperty, value);
        }

        public static readonly BindableProperty IsOpenProperty =
            BindableProperty.Create(nameof(IsOpen), typeof(bool),
                typeof(DropDownOptionControl), false, BindingMode.OneWay, propertyChanged: OnIsOpenChanged);

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public static readonly BindableProperty IsOpenReverseProperty =
            BindableProperty.Create(nameof(IsOpenReverse), typeof(bool),
                typeof(DropDownOptionControl), false, BindingMode.OneWay, propertyChanged: OnIsOpenChanged);

        public bool IsOpenReverse
        {
            get => (bool)GetValue(IsOpenReverseProperty);
            set => SetValue(IsOpenReverseProperty, value);
        }

        /// <summary>
        /// The corners of the header that touch the open list are squared.
        /// </summary>
        public static void OnIsOpenChanged(BindableObject obj, object oldValue, object newValue)
        {
            var control = (DropDownOptionControl)obj;

            if (newValue is bool isOpen)
            {
                if (isOpen)
                {
                    control.CornerBackgroundBoxView.CornerRadius = control.IsReverse ?
                        new CornerRadius(0, 0, 4, 4) : new CornerRadius(4, 4, 0, 0);
                    control.AnchorImage.Source = ImageSource.FromFile(DROPDOWN_OPEN_IMAGE);
                }
                else
                {
                    control.CornerBackgroundBoxView.CornerRadius = new CornerRadius(4);
                    control.AnchorImage.Source = ImageSource.FromFile(DROPDOWN_CLOSE_IMAGE);
                }
            }
        }

        public static readonly BindableProperty IsEnabledControlProperty =
            BindableProperty.Create(nameof(IsEnabledControl), typeof(bool),
                typeof(DropDownOptionControl), true, BindingMode.OneWay, propertyChanged: OnIsEnabledControlChanged);

        public bool IsEnabledControl
        {
            get => (bool)GetValue(IsEnabledControlProperty);
            set => SetValue(IsEnabledControlProperty, value);
        }

        /// <summary>
        /// Disabling closes the list first, then shows the disabled arrow.
        /// </summary>
        public static void OnIsEnabledControlChanged(BindableObject obj, object oldValue, object newValue)
        {
            var control = (DropDownOptionControl)obj;

            if (newValue is bool isEnabled)
            {
                if (isEnabled)
                {
                    control.AnchorImage.Source = ImageSource.FromFile(DROPDOWN_CLOSE_IMAGE);
                }
                else
                {
                    control.Close();
                    control.AnchorImage.Source = ImageSource.FromFile(DROPDOWN_DISABLED_IMAGE);
                }
            }
        }

        /// <summary>
        /// Shown by the desktop renderer as the control's tooltip; empty means none.
        /// </summary>
        public static readonly BindableProperty TooltipTextProperty =
            BindableProperty.Create(nameof(TooltipText), typeof(string),
                typeof(DropDownOptionControl), string.Empty, BindingMode.OneWay);

        public string TooltipText
        {
            get => (string)GetValue(TooltipTextProperty);
            set => SetValue(TooltipTextProperty, value);
        }

        public static readonly BindableProperty DropDownWidthProperty =
            BindableProperty.Create(nameof(DropDownWidth), typeof(int),
                typeof(DropDownOptionControl), -1, BindingMode.OneWay);

        public int DropDownWidth
        {
            get => (int)GetValue(DropDownWidthProperty);
            set => SetValue(DropDownWidthProperty, value);
        }

        #endregion Bindable Properties

        #region Event Handlers

        public void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (!IsEnabledControl)
                return;

            ToggleBoolean();
        }

        #endregion Event Handlers

        #region Helper methods

        /// <summary>
        /// Titles and empty fillers cannot be picked; picking the selected entry only closes the
        /// list.
        /// </summary>
        private void ItemClicked(Option<byte> item)
        {
            if (item == null || item.IsTitle || item.IsEmptyItem)
                return;

            Close();

            if (SelectedItem == item)
                return;

            SelectedItem = item;
        }

        private void ToggleBoolean()
        {
            if (IsReverse)
                IsOpenReverse = !IsOpenReverse;
            else
                IsOpen = !IsOpen;
        }

        public void Close()
        {
            if (IsReverse)
                IsOpenReverse = false;
            else
                IsOpen = false;
        }

        private void SetItemTemplateSelector()
        {
            var selector = (DataTemplateSelector)Resources[IsPreset ? "PresetsSelector" : "NormalSelector"];
            BindableLayout.SetItemTemplateSelector(items, selector);
            BindableLayout.SetItemTemplateSelector(reverseItems, selector);
        }

        #endregion Helper methods

        #region Command Access

        /// <summary>
        /// Run by each DropdownOptionCell (through its parent's binding context) with its entry.
        /// </summary>
        public ICommand ItemClickedCommand =>
            _itemClickedCommand ?? (_itemClickedCommand = new Command((args) => ItemClicked(args as Option<byte>)));

        #endregion Command Access
    }
}
