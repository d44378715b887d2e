/*
 * A dropdown view whose open or closed state lives in one of two bindable booleans, IsOpen or
 * IsOpenReverse, chosen by the plain IsReverse flag. Anchor taps, list item taps and
 * ItemClickedCommand all flip the chosen flag through ToggleBoolean. The shared OnIsOpenChanged
 * callback then reshapes the background corners and swaps the anchor image. Picking an item also
 * writes SelectedItem, which binds two-way so the host sees the choice. Setting IsEnabledControl
 * to false closes the active flag and shows a disabled image, and the anchor tap handler ignores
 * taps while it is false.
 */
using System;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.DropdownControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DropDownControl : ContentView
    {
        #region Fields

        /// <summary>
        /// Created on the first read of ItemClickedCommand and reused on every later read.
        /// </summary>
        private ICommand _itemClickedCommand;
        /// <summary>
        /// Anchor image paths loaded from file: the open and close images by OnIsOpenChanged, and
        /// the close and disabled images by OnIsEnabledControlChanged.
        /// </summary>
        private const string DROPDOWN_OPEN_IMAGE = "Assets/ic_dropdown_open.png";
        private const string DROPDOWN_CLOSE_IMAGE = "Assets/ic_dropdown_close.png";
        private const string DROPDOWN_DISABLED_IMAGE = "Assets/ic_dropdown_close_disabled.png";

        #endregion Fields

        #region Constructors

        public DropDownControl()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Bindable Properties

        /// <summary>
        /// Decides which of IsOpen and IsOpenReverse every toggle, close and disable acts on, and
        /// makes opening round the bottom corners instead of the top. Changing it raises no
        /// callback.
        /// </summary>
        public bool IsReverse { get; set; }

        /// <summary>
        /// The default is a single ObservableCollection created once here, so every control that
        /// never sets Items starts from that same instance.
        /// </summary>
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create("Items", typeof(System.Collections.Generic.IList<string>),
                typeof(DropDownControl), new ObservableCollection<string>(),
                    BindingMode.OneWay, null);

        public System.Collections.Generic.IList<string> Items
        {
            get
            {
                // The as cast yields null if the stored value is not a string list.
                return GetValue(ItemsProperty) as System.Collections.Generic.IList<string>;
            }

            set
            {
                SetValue(ItemsProperty, value);
            }
        }

        /// <summary>
        /// TwoWay, so a selection written by ItemClicked or ListView_ItemTapped flows back to the
        /// bound source.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create("SelectedItem", typeof(string),
                typeof(DropDownControl), null,
                    BindingMode.TwoWay, null);

        public string SelectedItem
        {
            get
            {
                return (string)GetValue(SelectedItemProperty);
            }

            set
            {
                SetValue(SelectedItemProperty, value);
            }
        }

        /// <summary>
        /// Uses the same callback as IsOpen, so both flags drive the visuals in the same way.
        /// </summary>
        public static readonly BindableProperty IsOpenReverseProperty =
            BindableProperty.Create("IsOpenReverse", typeof(bool),
                typeof(DropDownControl), false,
                    BindingMode.OneWay, propertyChanged: OnIsOpenChanged);

        public bool IsOpenReverse
        {
            get
            {
                return (bool)GetValue(IsOpenReverseProperty);
            }

            set
            {
                SetValue(IsOpenReverseProperty, value);
            }
        }

        public static readonly BindableProperty TooltipTextProperty =
            BindableProperty.Create("TooltipText", typeof(string),
                typeof(DropDownControl), string.Empty,
                    BindingMode.OneWay, null);

        public string TooltipText
        {
            get
            {
                return (string)GetValue(TooltipTextProperty);
            }

            set
            {
                SetValue(TooltipTextProperty, value);
            }
        }

        public static readonly BindableProperty IsOpenProperty =
            BindableProperty.Create("IsOpen", typeof(bool),
                typeof(DropDownControl), false,
                    BindingMode.OneWay, propertyChanged: OnIsOpenChanged);
        
        public bool IsOpen
        {
            get
            {
                return (bool)GetValue(IsOpenProperty);
            }

            set
            {
                SetValue(IsOpenProperty, value);
            }
        }

        /// <summary>
        /// Example: opening with IsReverse true gives CornerRadius(0, 0, 4, 4), with square top
        /// corners and rounded bottom ones. With IsReverse false it gives (4, 4, 0, 0). Closing
        /// rounds all four corners by 4 again.
        /// </summary>
        public static void OnIsOpenChanged(BindableObject obj, object oldValue, object newValue)
        {
            var control = (DropDownControl)obj;

            if(newValue is bool)
            {
                var isOpen = (bool)newValue;
                if(isOpen)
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
            BindableProperty.Create("IsEnabledControl", typeof(bool),
                typeof(DropDownControl), true,
                    BindingMode.OneWay, propertyChanged: OnIsEnabledControlChanged);

        public bool IsEnabledControl
        {
            get
            {
                return (bool)GetValue(IsEnabledControlProperty);
            }

            set
            {
                SetValue(IsEnabledControlProperty, value);
            }
        }

        /// <summary>
        /// Enabling only restores the close image and never reopens the list.
        /// </summary>
        public static void OnIsEnabledControlChanged(BindableObject obj, object oldValue, object newValue)
        {
            var control = (DropDownControl)obj;

            if (newValue is bool)
            {
                var isEnable = (bool)newValue;
                if(isEnable)
                {
                    control.AnchorImage.Source = ImageSource.FromFile(DROPDOWN_CLOSE_IMAGE);
                }
                else
                {
                    // The active flag must be cleared before the disabled image is set. Clearing
                    // it runs OnIsOpenChanged, which loads the close image. In the reverse order,
                    // the close image would replace the disabled one.
                    if (control.IsReverse)
                        control.IsOpenReverse = false;
                    else
                        control.IsOpen = false;
                    control.AnchorImage.Source = ImageSource.FromFile(DROPDOWN_DISABLED_IMAGE);
                }
            }
        }

        public static readonly BindableProperty DropDownWidthProperty =
         BindableProperty.Create("DropDownWidth", typeof(int),
             typeof(DropDownControl), 0,
                 BindingMode.OneWay, null);

        public int DropDownWidth
        {
            get
            {
                return (int)GetValue(DropDownWidthProperty);
            }

            set
            {
                SetValue(DropDownWidthProperty, value);
            }
        }

        #endregion Bindable Properties

        #region Event Handlers

        /// <summary>
        /// Only this handler checks IsEnabledControl. The item handlers do not.
        /// </summary>
        public void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (!IsEnabledControl)
                return;

            ToggleBoolean();
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The list closes before SelectedItem is written. An item whose text already equals
            // SelectedItem still closes the list but writes nothing.
            ToggleBoolean();

            if (SelectedItem == e.Item.ToString())
                return;

            SelectedItem = e.Item.ToString();
        }

        #endregion Event Handlers

        #region Helper methods

        /// <summary>
        /// Runs the same steps as ListView_ItemTapped, reached through ItemClickedCommand with its
        /// parameter already turned to text.
        /// </summary>
        private void ItemClicked(string item)
        {
            ToggleBoolean();

            if (SelectedItem == item)
                return;

            SelectedItem = item;
        }

        private void ToggleBoolean()
        {
            // Flips only the flag chosen by IsReverse and leaves the other one as it is.
            if (IsReverse)
                IsOpenReverse = !IsOpenReverse;
            else
                IsOpen = !IsOpen;
        }

        public void Close()
        {
            // Unlike ToggleBoolean, repeated calls keep the control closed. Setting a flag that is
            // already false raises no change callback.
            if (IsReverse)
                IsOpenReverse = false;
            else
                IsOpen = false;
        }

        #endregion Helper methods

        #region Command Access

        /// <summary>
        /// The command parameter is passed through ToString before it reaches ItemClicked.
        /// </summary>
        public ICommand ItemClickedCommand => 
		    _itemClickedCommand ?? (_itemClickedCommand = new Command((args) => ItemClicked(args.ToString())));

        #endregion Command Access
    }
}
