/*
 * Defines a Xamarin.Forms content view for one hotkey entry whose state is held entirely in
 * bindable properties: the label text, the key, its modifier list, the chosen function, an error
 * message, two delegates for validating and removing, and two flags. Each property is registered
 * once as a static BindableProperty and read or written through a CLR wrapper that casts the value
 * from GetValue. Two-way properties (key, modifiers, function and both flags) push edits back to
 * their bound source, while text, error message and delegates flow only from source to control.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Core.Hotkeys;

#endregion

namespace RENNONOR.Presentation.Desktop.View.Controls.HotkeyControls
{
    public partial class HotkeyItemControl : ContentView
    {
        #region Bindable Properties

        /// <summary>
        /// One-way, so changes made on the control do not flow back to the bound source; the
        /// default is null.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                nameof(Text),
                typeof(string),
                typeof(HotkeyItemControl),
                default(string),
                BindingMode.OneWay);

        public static BindableProperty KeyProperty = BindableProperty.Create(
            nameof(Key),
            typeof(string),
            typeof(HotkeyItemControl),
            default(string),
            BindingMode.TwoWay);

        /// <summary>
        /// The default is null, so KeyModifiers stays null until a binding or setter supplies a
        /// list; adding to or removing from the stored list in place calls no SetValue and raises
        /// no property change.
        /// </summary>
        public static BindableProperty KeyModifiersProperty = BindableProperty.Create(
            nameof(KeyModifiers),
            typeof(List<Core.Hotkeys.KeyModifiers>),
            typeof(HotkeyItemControl),
            default(List<Core.Hotkeys.KeyModifiers>),
            BindingMode.TwoWay);

        /// <summary>
        /// Starts at HotkeysFunction.None rather than a real function until a binding assigns one.
        /// </summary>
        public static BindableProperty SelectedHotkeyFunctionProperty = BindableProperty.Create(
            nameof(SelectedHotkeyFunction),
            typeof(HotkeysFunction),
            typeof(HotkeyItemControl),
            HotkeysFunction.None,
            BindingMode.TwoWay);

        public static BindableProperty ErrorMessageProperty = BindableProperty.Create(
            nameof(ErrorMessage),
            typeof(string),
            typeof(HotkeyItemControl),
            default(string),
            BindingMode.OneWay);

        /// <summary>
        /// A plain delegate rather than an ICommand: it receives the function, key and modifiers
        /// and returns a bool; with the null default, any caller must check for null before
        /// invoking it.
        /// </summary>
        public static BindableProperty ValidateCommandProperty = BindableProperty.Create(
            nameof(ValidateCommand),
            typeof(Func<HotkeysFunction, string, List<Core.Hotkeys.KeyModifiers>, bool>),
            typeof(HotkeyItemControl),
            default(Func<HotkeysFunction, string, List<Core.Hotkeys.KeyModifiers>, bool>),
            BindingMode.OneWay);

        /// <summary>
        /// Takes only the function to remove and returns a bool; it is null until bound, like
        /// ValidateCommand.
        /// </summary>
        public static BindableProperty RemoveCommandProperty = BindableProperty.Create(
            nameof(RemoveCommand),
            typeof(Func<HotkeysFunction, bool>),
            typeof(HotkeyItemControl),
            default(Func<HotkeysFunction, bool>),
            BindingMode.OneWay);

        /// <summary>
        /// Registered with default(bool), so GetValue yields false rather than null and the
        /// unboxing cast in IsHotkeyUsed always has a bool to read.
        /// </summary>
        public static BindableProperty IsHotkeyUsedProperty = BindableProperty.Create(
            nameof(IsHotkeyUsed),
            typeof(bool),
            typeof(HotkeyItemControl),
            default(bool),
            BindingMode.TwoWay);

        /// <summary>
        /// Two-way like IsHotkeyUsed, with false as the starting value.
        /// </summary>
        public static BindableProperty IsLastItemProperty =
            BindableProperty.Create(
                nameof(IsLastItem),
                typeof(bool),
                typeof(HotkeyItemControl),
                default(bool),
                BindingMode.TwoWay);
        #endregion

        #region Constructors

        public HotkeyItemControl()
        {
            // Builds the visual tree declared in the paired XAML; named elements from that markup
            // are not usable before this call.
            InitializeComponent();
        }

        #endregion
        #region Properties

        /// <summary>
        ///     User text
        /// </summary>
        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        ///     Hotkey key
        /// </summary>
        public string Key
        {
            get => (string) GetValue(KeyProperty);
            set => SetValue(KeyProperty, value);
        }

        /// <summary>
        ///     Hotkey key modifiers
        /// </summary>
        public List<Core.Hotkeys.KeyModifiers> KeyModifiers
        {
            // The cast returns the stored reference itself, so callers share that list with the
            // binding source.
            get => (List<Core.Hotkeys.KeyModifiers>) GetValue(KeyModifiersProperty);
            set => SetValue(KeyModifiersProperty, value);
        }

        /// <summary>
        ///     Chosen hotkey function's type
        /// </summary>
        public HotkeysFunction SelectedHotkeyFunction
        {
            get => (HotkeysFunction) GetValue(SelectedHotkeyFunctionProperty);
            set => SetValue(SelectedHotkeyFunctionProperty, value);
        }

        /// <summary>
        ///     Current error message
        /// </summary>
        public string ErrorMessage
        {
            get => (string) GetValue(ErrorMessageProperty);
            set => SetValue(ErrorMessageProperty, value);
        }

        /// <summary>
        ///     Computing hotkey command
        /// </summary>
        public Func<HotkeysFunction, string, List<Core.Hotkeys.KeyModifiers>, bool> ValidateCommand
        {
            // Returns null when nothing is bound, because the registered default is null.
            get => (Func<HotkeysFunction, string, List<Core.Hotkeys.KeyModifiers>, bool>)GetValue(ValidateCommandProperty);
            set => SetValue(ValidateCommandProperty, value);
        }

        /// <summary>
        ///     Removing hotkey command
        /// </summary>
        public Func<HotkeysFunction, bool> RemoveCommand
        {
            get => (Func<HotkeysFunction, bool>)GetValue(RemoveCommandProperty);
            set => SetValue(RemoveCommandProperty, value);
        }

        /// <summary>
        ///     Hotkey status
        /// </summary>
        public bool IsHotkeyUsed
        {
            get => (bool) GetValue(IsHotkeyUsedProperty);
            set => SetValue(IsHotkeyUsedProperty, value);
        }

        /// <summary>
        ///     Is latest item
        /// </summary>
        public bool IsLastItem
        {
            get => (bool) GetValue(IsLastItemProperty);
            set => SetValue(IsLastItemProperty, value);
        }
        #endregion
    }
}
