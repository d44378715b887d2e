/*
 * Extends the RENNONOREntry text field with bindable hotkey state: a list of modifier keys, a key
 * string, and two commands, one tied to assigning a key and one to cancelling reassignment. Each
 * CLR property just wraps GetValue and SetValue on its static BindableProperty, so bindings and
 * code read the same stored value, and nothing in this class sets the values or executes the
 * commands.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core.Hotkeys;
using RENNONOR.Presentation.Desktop.View.Renderes;

namespace RENNONOR.Presentation.Desktop.View.Controls.HotkeyControls
{
    /// <summary>
    /// Контрол клавиши
    /// </summary>
    public class HotkeyEntryControl : RENNONOREntry
    {
        /// <summary>
        /// Two-way, so a modifier list written on the control flows back to the bound source; the
        /// default is one empty list created once, at registration.
        /// </summary>
        public static BindableProperty KeyModifierProperty =
            BindableProperty.Create(nameof(KeyModifier), typeof(List<KeyModifiers>), typeof(HotkeyControl),
                new List<KeyModifiers>(), BindingMode.TwoWay, null,
                null);

        /// <summary>
        /// Two-way like KeyModifier; the default is an empty string, not null, so Key holds a
        /// string even before anything is assigned.
        /// </summary>
        public static BindableProperty KeyProperty =
            BindableProperty.Create(nameof(Key), typeof(string), typeof(HotkeyControl),
                string.Empty, BindingMode.TwoWay, null,
                null);

        /// <summary>
        /// One-way, so the command flows from the bound source into the control, and it is null
        /// until a binding supplies one.
        /// </summary>
        public static BindableProperty AssignedActionProperty =
            BindableProperty.Create(nameof(AssignedAction), typeof(ICommand), typeof(HotkeyControl), null,
                BindingMode.OneWay);

        /// <summary>
        /// Same one-way binding as AssignedAction, and also null until bound.
        /// </summary>
        public static BindableProperty EscapeActionProperty =
            BindableProperty.Create(nameof(EscapeAction), typeof(ICommand), typeof(HotkeyControl), null,
                BindingMode.OneWay);

        /// <summary>
        /// Флаг, что была попытка назначить клавишу
        /// </summary>
        public bool IsAssigned;

        /// <summary>
        /// Назначендный модификатор
        /// </summary>
        public List<KeyModifiers> KeyModifier
        {
            get => (List<KeyModifiers>) GetValue(KeyModifierProperty);
            set => SetValue(KeyModifierProperty, value);
        }

        /// <summary>
        /// Назначенная клавиша
        /// </summary>
        public string Key
        {
            get => (string) GetValue(KeyProperty);
            set => SetValue(KeyProperty, value);
        }

        /// <summary>
        /// Действая назначенное событием переопределения ключа
        /// </summary>
        public ICommand AssignedAction
        {
            get => (ICommand) GetValue(AssignedActionProperty);
            set => SetValue(AssignedActionProperty, value);
        }
        
        /// <summary>
        /// Действие, призванное отменить переобределения клавиши
        /// </summary>
        public ICommand EscapeAction
        {
            get => (ICommand) GetValue(EscapeActionProperty);
            set => SetValue(EscapeActionProperty, value);
        }
    }
}
