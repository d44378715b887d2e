/*
 * Declares a Xamarin.Forms view whose state is held entirely in bindable properties: the headset's
 * connection, status text, battery level and master volume, plus three option lists, each with a
 * selected entry, for the wheel, the button and the auto shut off time. The lists and the
 * read-only state use one-way bindings from the bound source. Volume, the master volume switch and
 * the three selections use two-way bindings, so a change made on the control is written back. Each
 * CLR property is just a typed wrapper over GetValue and SetValue on its static descriptor, so a
 * binding and a direct assignment share one stored value. Only IsControlEnabled registers a change
 * callback.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Core.Products;

namespace RENNONOR.Presentation.Desktop.View.Atlas
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class HeadsetDescriptionControl : ContentView
  {
    #region C'tors

    /// <summary>
    /// A new view starts with every property at its registered default: false flags, zero floats,
    /// null status text and selections, and the default empty collections.
    /// </summary>
    public HeadsetDescriptionControl()
    {
      // Builds the compiled XAML tree and its named elements; this must run before anything in the
      // view reads them.
      InitializeComponent();
    }

    #endregion

    #region Properties

    #region IsLongbowProperty

    /// <summary>
    ///   IsLongbow
    /// </summary>
    public static readonly BindableProperty IsLongbowProperty = BindableProperty.Create(nameof(IsLongbow), typeof(bool),
      typeof(HeadsetDescriptionControl), default(bool), BindingMode.OneWay);

    /// <summary>
    ///   Summary: When bound to the User this represents if is or isn't Longbow
    /// </summary>
    public bool IsLongbow
    {
      // The registered default is false, so an unbound control reports false and the unboxing cast
      // always has a bool to work on.
      get { return (bool)GetValue(IsLongbowProperty); }
      // The mode is OneWay, so values arrive from the bound source and a value set here is not
      // pushed back to it.
      set { SetValue(IsLongbowProperty, value); }
    }

    #endregion

    #region MasterVolumeIntensityProperty

    /// <summary>
    ///   MasterVolumeIntensity
    /// </summary>
    public static readonly BindableProperty MasterVolumeIntensityProperty =
      BindableProperty.Create(nameof(MasterVolumeIntensity), typeof(float), typeof(HeadsetDescriptionControl),
        default(float), BindingMode.TwoWay);

    /// <summary>
    ///   Summary: represents the Master Volume - Intensity
    /// </summary>
    public float MasterVolumeIntensity
    {
      // The default is 0f, so an unbound control reports zero intensity; no range is enforced on
      // this property.
      get { return (float)GetValue(MasterVolumeIntensityProperty); }
      // The mode is TwoWay, so a new intensity stored here, whether by code or by an element bound
      // to this property, is propagated to the bound source.
      set { SetValue(MasterVolumeIntensityProperty, value); }
    }

    #endregion

    #region HeadsetWheelActionsProperty

    /// <summary>
    ///   HeadphoneWheelActions
    /// </summary>
    public static readonly BindableProperty HeadsetWheelActionsProperty =
      BindableProperty.Create(nameof(HeadsetWheelActions), typeof(ObservableCollection<Option<byte>>),
        typeof(HeadsetDescriptionControl), new ObservableCollection<Option<byte>>(), BindingMode.OneWay);

    /// <summary>
    ///   Summary: List of Actions for the scroll wheel
    /// </summary>
    public ObservableCollection<Option<byte>> HeadsetWheelActions
    {
      // Returns the stored collection reference itself, so adding or removing items changes what
      // every holder of that same instance sees, and ObservableCollection raises change
      // notifications for those edits.
      get { return (ObservableCollection<Option<byte>>)GetValue(HeadsetWheelActionsProperty); }
      // Until a source or this setter supplies a collection, the value is the single empty
      // collection created when the static descriptor was initialized.
      set { SetValue(HeadsetWheelActionsProperty, value); }
    }

    #endregion

    #region SelectedScrollWheelAssignmentProperty

    /// <summary>
    ///   Selected HeadphoneWheelAction
    /// </summary>
    public static readonly BindableProperty SelectedHeadsetWheelActionProperty =
      BindableProperty.Create(nameof(SelectedHeadsetWheelAction), typeof(Option<byte>),
        typeof(HeadsetDescriptionControl), null, BindingMode.TwoWay);

    /// <summary>
    ///   Summary: The Selected Scroll Wheel Action.
    /// </summary>
    public Option<byte> SelectedHeadsetWheelAction
    {
      // The default is null, so the selection reads as null until a binding or setter supplies an
      // item; the cast passes null through.
      get { return (Option<byte>)GetValue(SelectedHeadsetWheelActionProperty); }
      // The mode is TwoWay, so a selection stored here flows back to the source; nothing here
      // checks that it is one of HeadsetWheelActions' items.
      set { SetValue(SelectedHeadsetWheelActionProperty, value); }
    }

    #endregion

    #region HeadphoneButtonActionsProperty

    /// <summary>
    ///   HeadphoneButtonActions
    /// </summary>
    public static readonly BindableProperty HeadsetButtonActionsProperty =
      BindableProperty.Create(nameof(HeadsetButtonActions), typeof(ObservableCollection<Option<byte>>),
        typeof(HeadsetDescriptionControl), new ObservableCollection<Option<byte>>(), BindingMode.OneWay);

    /// <summary>
    ///   Summary: List of Actions for the headset button
    /// </summary>
    public ObservableCollection<Option<byte>> HeadsetButtonActions
    {
      // Like the wheel list, this returns the stored instance, and an unbound control shares the
      // one default empty collection.
      get { return (ObservableCollection<Option<byte>>)GetValue(HeadsetButtonActionsProperty); }
      // The mode is OneWay, so the list comes from the source, and replacing it here does not
      // update the source.
      set { SetValue(HeadsetButtonActionsProperty, value); }
    }

    #endregion

    #region SelectedHeadsetButtonActionProperty

    /// <summary>
    ///   Selected HeadphoneButtonAction
    /// </summary>
    public static readonly BindableProperty SelectedHeadsetButtonActionProperty =
      BindableProperty.Create(nameof(SelectedHeadsetButtonAction), typeof(Option<byte>),
        typeof(HeadsetDescriptionControl), null, BindingMode.TwoWay);

    /// <summary>
    ///   Summary: The Selected Headset Button Action.
    /// </summary>
    public Option<byte> SelectedHeadsetButtonAction
    {
      // Reads as null until a selection is supplied.
      get { return (Option<byte>)GetValue(SelectedHeadsetButtonActionProperty); }
      // The mode is TwoWay, so the chosen button action is written back to the source.
      set { SetValue(SelectedHeadsetButtonActionProperty, value); }
    }

    #endregion

    #region TimeItemsProperty

    /// <summary>
    ///   Auto Shut Off Times
    /// </summary>
    public static readonly BindableProperty TimeItemsProperty = BindableProperty.Create(nameof(TimeItems),
      typeof(ObservableCollection<Option<byte>>),
      typeof(HeadsetDescriptionControl), new ObservableCollection<Option<byte>>(), BindingMode.OneWay);

    /// <summary>
    ///   Summary: List of Time Items
    /// </summary>
    public ObservableCollection<Option<byte>> TimeItems
    {
      // Returns the stored collection of shut off time options, by default the shared empty one
      // created with the descriptor.
      get { return (ObservableCollection<Option<byte>>)GetValue(TimeItemsProperty); }
      // The mode is OneWay, so the time options come from the source.
      set { SetValue(TimeItemsProperty, value); }
    }

    #endregion

    #region SelectedTimeProperty

    /// <summary>
    ///   The Selected Time
    /// </summary>
    public static readonly BindableProperty SelectedTimeProperty = BindableProperty.Create(nameof(SelectedTime),
      typeof(Option<byte>), typeof(HeadsetDescriptionControl), null, BindingMode.TwoWay);

    /// <summary>
    ///   Summary: The Selected Auto Shut Off Time.
    /// </summary>
    public Option<byte> SelectedTime
    {
      // Reads as null until a time is selected or bound.
      get { return (Option<byte>)GetValue(SelectedTimeProperty); }
      // The mode is TwoWay, so the chosen shut off time is written back to the source.
      set { SetValue(SelectedTimeProperty, value); }
    }

    #endregion

    #region IsMasterVolumeOnProperty

    /// <summary>
    ///   IsMasterVolumeOn
    /// </summary>
    public static readonly BindableProperty IsMasterVolumeOnProperty = BindableProperty.Create(nameof(IsMasterVolumeOn),
      typeof(bool),
      typeof(HeadsetDescriptionControl), default(bool), BindingMode.TwoWay);

    /// <summary>
    ///   Summary: Is Master Volume On
    /// </summary>
    public bool IsMasterVolumeOn
    {
      // The default is false until the source provides a state.
      get { return (bool)GetValue(IsMasterVolumeOnProperty); }
      // The mode is TwoWay, so toggling the switch through this property updates the bound source
      // as well.
      set { SetValue(IsMasterVolumeOnProperty, value); }
    }

    #endregion

    #region BatteryPercentProperty

    /// <summary>
    ///   BatteryPercent
    /// </summary>
    public static readonly BindableProperty BatteryPercentProperty = BindableProperty.Create(nameof(BatteryPercent),
      typeof(float),
      typeof(HeadsetDescriptionControl), default(float), BindingMode.OneWay);

    /// <summary>
    ///   Summary: Battery Percent
    /// </summary>
    public float BatteryPercent
    {
      // The default is 0f; the value is stored exactly as given, with no clamping to a percentage
      // range.
      get { return (float)GetValue(BatteryPercentProperty); }
      // The mode is OneWay, so the battery level only flows from the source into the view.
      set { SetValue(BatteryPercentProperty, value); }
    }

    #endregion

    #region IsControlEnabledProperty

    /// <summary>
    ///   IsControlEnabled
    /// </summary>
    public static readonly BindableProperty IsControlEnabledProperty = BindableProperty.Create(nameof(IsControlEnabled),
      typeof(bool),
      typeof(HeadsetDescriptionControl), default(bool), BindingMode.OneWay,
      propertyChanged: OnControlEnabledChanged);

    /// <summary>
    ///   Summary: Is the control enabled
    /// </summary>
    public bool IsControlEnabled
    {
      // The default is false, so an unbound control reads as disabled.
      get { return (bool)GetValue(IsControlEnabledProperty); }
      // Storing a value that differs from the current one makes Xamarin.Forms invoke
      // OnControlEnabledChanged; storing an equal value does not.
      set { SetValue(IsControlEnabledProperty, value); }
    }

    #endregion

    #region ProductStatusProperty

    /// <summary>
    ///   The device status
    /// </summary>
    public static readonly BindableProperty ProductStatusProperty = BindableProperty.Create(nameof(ProductStatus),
      typeof(string),
      typeof(HeadsetDescriptionControl), default(string), BindingMode.OneWay);

    /// <summary>
    ///   Summary: The status text of the product
    /// </summary>
    public string ProductStatus
    {
      // The default is null, so status text is absent until a source provides it.
      get { return (string)GetValue(ProductStatusProperty); }
      set { SetValue(ProductStatusProperty, value); }
    }

    #endregion

    #region IsProductConnectedProperty

    /// <summary>
    ///   IsProductConnected
    /// </summary>
    public static readonly BindableProperty IsProductConnectedProperty =
      BindableProperty.Create(nameof(IsProductConnected), typeof(bool),
        typeof(HeadsetDescriptionControl), default(bool), BindingMode.OneWay);

    /// <summary>
    ///   Summary: Represents whether the product is connected.
    /// </summary>
    public bool IsProductConnected
    {
      // The default is false, so an unbound control reports the product as not connected.
      get { return (bool)GetValue(IsProductConnectedProperty); }
      set { SetValue(IsProductConnectedProperty, value); }
    }

    #endregion

    /// <summary>
    /// Xamarin.Forms calls this static callback after IsControlEnabled changes, passing the
    /// instance that owns the value together with the old and new values boxed as objects.
    /// </summary>
    private static void OnControlEnabledChanged(BindableObject bindable, object oldValue, object newValue)
    {
      var control = (HeadsetDescriptionControl)bindable;
    }

    #endregion
  }
}
