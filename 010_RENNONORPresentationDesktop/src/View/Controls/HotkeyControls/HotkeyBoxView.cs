/*
 * A BoxView that carries two bindable ICommand slots, one for the mouse entering and one for the
 * mouse button being released, so that a view model can bind commands to it. The class only stores
 * the commands and never runs either of them.
 */
using Xamarin.Forms;
using System.Windows.Input;

namespace RENNONOR.Presentation.Desktop.View.Controls.HotkeyControls
{
    public class HotkeyBoxView : BoxView
    {
        #region BINDABLE PROPERTIES FOR COMMAND

        /// <summary>
        /// Registered as "MouseEnterAction" with a null default, so reading the property before
        /// anything is bound yields null.
        /// </summary>
        public static BindableProperty MouseEnterActionProperty =
            BindableProperty.Create(propertyName: "MouseEnterAction", returnType: typeof(ICommand),
                declaringType: typeof(HotkeyBoxView), defaultValue: default(ICommand),
                defaultBindingMode: BindingMode.OneWay);

        public ICommand MouseEnterAction
        {
            get => (ICommand)GetValue(MouseEnterActionProperty);
            set => SetValue(MouseEnterActionProperty, value);
        }

        #endregion

        #region BINDABLE PROPERTIES FOR COMMAND

        /// <summary>
        /// It has the same null default as the mouse-enter slot. OneWay means that values flow only
        /// from the binding source into the view.
        /// </summary>
        public static BindableProperty MouseUpActionProperty =
            BindableProperty.Create(propertyName: "MouseUpAction", returnType: typeof(ICommand),
                declaringType: typeof(HotkeyBoxView), defaultValue: default(ICommand),
                defaultBindingMode: BindingMode.OneWay);

        public ICommand MouseUpAction
        {
            get => (ICommand)GetValue(MouseUpActionProperty);
            set => SetValue(MouseUpActionProperty, value);
        }

        #endregion

        public HotkeyBoxView()
        {
        }
    }
}
