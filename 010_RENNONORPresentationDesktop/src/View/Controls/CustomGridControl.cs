/*
 * A Grid that carries tooltip settings as bindable properties: the text, the placement, horizontal
 * and vertical offsets, and an integer MaxWidth and MaxHeight. The class only stores these values
 * so that XAML, styles or bindings can set them. It contains no layout or tooltip logic, and none
 * of the properties has a change callback.
 */
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.View.Controls
{
    public class CustomGridControl : Grid
    {
        /// <summary>
        /// The placement choices. None is the default of TooltipPlacement, so a grid shows no
        /// placement until one is set.
        /// </summary>
        public enum TooltipPlacementMode
        {
            Left,
            Right,
            None,
            Bottom
        }

        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public static readonly BindableProperty TooltipTextProperty = BindableProperty.Create(nameof(TooltipText), typeof(string), typeof(CustomGridControl), string.Empty);

        public string TooltipText
        {
            get => (string)GetValue(TooltipTextProperty);
            set => SetValue(TooltipTextProperty, value);
        }

        /// <summary>
        /// This is an int, not a double like the Xamarin.Forms size requests. The default is 0.
        /// </summary>
        public static readonly BindableProperty MaxWidthProperty = BindableProperty.Create(nameof(MaxWidth), typeof(int), typeof(CustomGridControl), 0);

        public int MaxWidth
        {
            get => (int)GetValue(MaxWidthProperty);
            set => SetValue(MaxWidthProperty, value);
        }

        public static readonly BindableProperty MaxHeightProperty = BindableProperty.Create(nameof(MaxHeight), typeof(int), typeof(CustomGridControl), 0);

        public int MaxHeight
        {
            get => (int)GetValue(MaxHeightProperty);
            set => SetValue(MaxHeightProperty, value);
        }

        /// <summary>
        /// The offsets are whole numbers and default to 0. Nothing in this class applies them.
        /// </summary>
        public static readonly BindableProperty TooltipHorizontalOffsetProperty = BindableProperty.Create(nameof(TooltipHorizontalOffset), typeof(int), typeof(CustomGridControl), 0);

        public int TooltipHorizontalOffset
        {
            get => (int)GetValue(TooltipHorizontalOffsetProperty);
            set => SetValue(TooltipHorizontalOffsetProperty, value);
        }

        public static readonly BindableProperty TooltipVerticalOffsetProperty = BindableProperty.Create(nameof(TooltipVerticalOffset), typeof(int), typeof(CustomGridControl), 0);

        public int TooltipVerticalOffset
        {
            get => (int)GetValue(TooltipVerticalOffsetProperty);
            set => SetValue(TooltipVerticalOffsetProperty, value);
        }

        public static readonly BindableProperty TooltipPlacementProperty = BindableProperty.Create(nameof(TooltipPlacement), typeof(TooltipPlacementMode), typeof(CustomGridControl), TooltipPlacementMode.None);

        public TooltipPlacementMode TooltipPlacement
        {
            get
            {
                return (TooltipPlacementMode)GetValue(TooltipPlacementProperty);
            }
            set
            {
                SetValue(TooltipPlacementProperty, value);
            }
        }
    }
}
