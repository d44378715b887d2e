/*
 * A box view that, when its two-way IsMouseOver value turns true while IsControlEnabled is set,
 * copies its AssignedHeadtrackSide into CurrentHeadtrackSide. Because CurrentHeadtrackSide binds
 * two-way, that copied side flows back to the bound source. All four values are bindable
 * properties, and no other state is kept.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas;

namespace RENNONOR.Presentation.Desktop.View.Controls
{
    public class MouseOverView : BoxView
    {
        public static readonly BindableProperty IsMouseOverProperty =
            BindableProperty.Create("IsMouseOver", typeof(bool), typeof(MouseOverView), false,
                propertyChanged: IsMouseOverChanged, defaultBindingMode: BindingMode.TwoWay);
            
        public bool IsMouseOver
        {
            get { return (bool)GetValue(IsMouseOverProperty); }
            set { SetValue(IsMouseOverProperty, value); }
        }

        /// <summary>
        /// This callback runs only when the stored value actually changes, so a second true in a
        /// row does not copy again. A change to false leaves CurrentHeadtrackSide as it was.
        /// </summary>
        public static void IsMouseOverChanged(BindableObject obj, object oldValue, object newValue)
        {
            var r = (MouseOverView)obj;
            if (newValue is bool x)
            {
                // IsControlEnabled defaults to false, so nothing is copied until a binding or
                // caller enables it.
                if (!r.IsControlEnabled)
                {
                    return;                    
                }
                if (x == true)
                {
                    r.CurrentHeadtrackSide = r.AssignedHeadtrackSide;
                }
            }
        }

        /// <summary>
        /// This property is two-way so the copy made on mouse-over reaches the bound source. It
        /// starts at Top.
        /// </summary>
        public static readonly BindableProperty CurrentHeadtrackSideProperty
            = BindableProperty.Create("CurrentHeadtrackSide", typeof(HeadtrackSide), typeof(MouseOverView), HeadtrackSide.Top, BindingMode.TwoWay);

        public HeadtrackSide CurrentHeadtrackSide
        {
            get { return (HeadtrackSide)GetValue(CurrentHeadtrackSideProperty); }
            set { SetValue(CurrentHeadtrackSideProperty, value); }
        }

        public static readonly BindableProperty AssignedHeadtrackSideProperty
            = BindableProperty.Create("AssignedHeadtrackSide", typeof(HeadtrackSide), typeof(MouseOverView), HeadtrackSide.Top, BindingMode.OneWay);

        public HeadtrackSide AssignedHeadtrackSide
        {
            get { return (HeadtrackSide)GetValue(AssignedHeadtrackSideProperty); }
            set { SetValue(AssignedHeadtrackSideProperty, value); }
        }

        public static readonly BindableProperty IsControlEnabledProperty
            = BindableProperty.Create("IsControlEnabled", typeof(bool), typeof(MouseOverView), false, BindingMode.OneWay);

        public bool IsControlEnabled
        {
            get { return (bool)GetValue(IsControlEnabledProperty); }
            set { SetValue(IsControlEnabledProperty, value); }
        }
    }
}
