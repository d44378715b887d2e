/*
 * Draws a horizontal rounded progress bar with SkiaSharp. A full-width background, either solid or
 * a three-stop gradient, is painted first, and a left-aligned fill sized by Percentage is painted
 * over it with a two- or three-stop gradient. Every styling value is a two-way bindable property
 * whose change handler invalidates the surface. The canvas view then calls OnPaintSurface again,
 * which repaints the whole bar from the current property values.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.View.Controls
{
    public class CustomProgressBarControl : SKCanvasView
    {
        /// <summary>
        /// The validators reject only null, so no range is enforced on Percentage and its value
        /// goes straight into the width calculation in OnPaintSurface.
        /// </summary>
        public static BindableProperty PercentageProperty = BindableProperty.Create("Percentage", typeof(float), typeof(CustomProgressBarControl), 0f, BindingMode.TwoWay, (_, value) => value != null, OnPropertyChangedInvalidate);
        /// <summary>
        /// The radius is given in layout units and must be non-negative; OnPaintSurface multiplies
        /// it by the pixel scale before drawing.
        /// </summary>
        public static BindableProperty CustomCornerRadiusProperty = BindableProperty.Create("CustomCornerRadius", typeof(float), typeof(CustomProgressBarControl), 5f, BindingMode.TwoWay, (_, value) => value != null && (float)value >= 0, OnPropertyChangedInvalidate);
        public static BindableProperty BarBackgroundColorProperty = BindableProperty.Create("BarBackgroundColor", typeof(Color), typeof(CustomProgressBarControl), Color.White, BindingMode.TwoWay, (_, value) => value != null, OnPropertyChangedInvalidate);
        public static BindableProperty GradientStartColorProperty = BindableProperty.Create("GradientStartColor", typeof(Color), typeof(CustomProgressBarControl), Color.Black, BindingMode.TwoWay, (_, value) => value != null, OnPropertyChangedInvalidate);
        /// <summary>
        /// The null default gives this property a default Color with no validator, and
        /// OnPaintSurface tests it with IsDefault to fall back to a two-stop fill gradient of start
        /// and end colors.
        /// </summary>
        public static BindableProperty GradientMiddleColorProperty = BindableProperty.Create("GradientMiddleColor", typeof(Color), typeof(CustomProgressBarControl), null, BindingMode.TwoWay, null, OnPropertyChangedInvalidate);
        public static BindableProperty GradientEndColorProperty = BindableProperty.Create("GradientEndColor", typeof(Color), typeof(CustomProgressBarControl), Color.Black, BindingMode.TwoWay, (_, value) => value != null, OnPropertyChangedInvalidate);

        public static BindableProperty GradientStartBgColorProperty = BindableProperty.Create("GradientStartBgColor", typeof(Color), typeof(CustomProgressBarControl), Color.Black, BindingMode.TwoWay, (_, value) => value != null, OnPropertyChangedInvalidate);
        /// <summary>
        /// While this stays a default Color, the background is painted in solid BarBackgroundColor
        /// and the start and end background colors are ignored.
        /// </summary>
        public static BindableProperty GradientMiddleBgColorProperty = BindableProperty.Create("GradientMiddleBgColor", typeof(Color), typeof(CustomProgressBarControl), null, BindingMode.TwoWay, null, OnPropertyChangedInvalidate);
        public static BindableProperty GradientEndBgColorProperty = BindableProperty.Create("GradientEndBgColor", typeof(Color), typeof(CustomProgressBarControl), Color.Black, BindingMode.TwoWay, (_, value) => value != null, OnPropertyChangedInvalidate);



        public float Percentage
        {
            get
            {
                return (float)GetValue(PercentageProperty);
            }
            set
            {
                SetValue(PercentageProperty, value);
            }
        }

        public float CustomCornerRadius
        {
            get
            {
                return (float)GetValue(CustomCornerRadiusProperty);
            }
            set
            {
                SetValue(CustomCornerRadiusProperty, value);
            }
        }

        public Color BarBackgroundColor
        {
            get
            {
                return (Color)GetValue(BarBackgroundColorProperty);
            }
            set
            {
                SetValue(BarBackgroundColorProperty, value);
            }
        }

        public Color GradientStartColor
        {
            get
            {
                return (Color)GetValue(GradientStartColorProperty);
            }
            set
            {
                SetValue(GradientStartColorProperty, value);
            }
        }

        public Color GradientMiddleColor
        {
            get
            {
                return (Color)GetValue(GradientMiddleColorProperty);
            }
            set
            {
                SetValue(GradientMiddleColorProperty, value);
            }
        }

        public Color GradientEndColor
        {
            get
            {
                return (Color)GetValue(GradientEndColorProperty);
            }
            set
            {
                SetValue(GradientEndColorProperty, value);
            }
        }

        public Color GradientStartBgColor
        {
            get
            {
                return (Color)GetValue(GradientStartBgColorProperty);
            }
            set
            {
                SetValue(GradientStartBgColorProperty, value);
            }
        }
        public Color GradientMiddleBgColor
        {
            get
            {
                return (Color)GetValue(GradientMiddleBgColorProperty);
            }
            set
            {
                SetValue(GradientMiddleBgColorProperty, value);
            }
        }
        public Color GradientEndBgColor
        {
            get
            {
                return (Color)GetValue(GradientEndBgColorProperty);
            }
            set
            {
                SetValue(GradientEndBgColorProperty, value);
            }
        }


        /// <summary>
        /// This change handler is shared by every bindable property of the bar. The test compares
        /// the boxed old and new values as object references, and when they differ
        /// InvalidateSurface queues a fresh OnPaintSurface.
        /// </summary>
        static void OnPropertyChangedInvalidate(BindableObject bindable, object oldvalue, object newvalue)
        {
            CustomProgressBarControl control = (CustomProgressBarControl)bindable;
            if (oldvalue != newvalue)
            {
                control.InvalidateSurface();
            }
        }

        /// <summary>
        /// Paint order is clear, background, then fill. Both shapes share the full height and the
        /// same corner radius, so the fill's left corners line up with the background's.
        /// </summary>
        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            SKImageInfo info = e.Info;
            SKCanvas canvas = e.Surface.Canvas;
            float coord = (float)this.Width;
            // This is the ratio of pixel width to layout width, used to turn the corner radius
            // into pixels. For example, a layout width of 200 on a 400-pixel canvas gives 2, so
            // the default radius 5 becomes 10 pixels.
            float scale = this.CanvasSize.Width / coord;
            float percentage = Percentage;
            float cornerRadius = CustomCornerRadius * scale;
            int height = e.Info.Height;
            // Percentage is multiplied by the pixel width directly, except that exactly 100
            // selects the full width. On a 400-pixel canvas, 0.25 gives Floor(100) = 100 pixels, 1
            // gives 400, and 100 also gives 400.
            int fillWidth = ((percentage == 100f) ? info.Width : ((int)System.Math.Floor((double)(info.Width * percentage))));
            // Clearing first wipes the previous frame, so pixels outside the rounded corners or
            // past a shrunken fill do not linger.
            canvas.Clear();
            SKRoundRect rect = new SKRoundRect(new SKRect(0f, 0f, info.Width, height), cornerRadius, cornerRadius);
            SKRoundRect skroundRect = new SKRoundRect(new SKRect(0f, 0f, fillWidth, height), cornerRadius, cornerRadius);
            SKPaint paint;
            if (GradientMiddleBgColor.IsDefault)
            {
                paint = new SKPaint
                {
                    Color = BarBackgroundColor.ToSKColor(),
                    IsAntialias = true
                };
            }
            else
            {
                // The background gradient runs horizontally along the top edge across the full
                // width, with the middle color at the halfway stop; Clamp holds the end colors
                // beyond the endpoints.
                SKRect skrect = new SKRect(0f, 0f, info.Width, info.Height);
                paint = new SKPaint
                {
                    Shader = SKShader.CreateLinearGradient(new SKPoint(skrect.Left, skrect.Top), new SKPoint(skrect.Right, skrect.Top), new SKColor[]
                    {
                        GradientStartBgColor.ToSKColor(),
                        GradientMiddleBgColor.ToSKColor(),
                        GradientEndBgColor.ToSKColor()
                    }, new float[]
                    {
                        0f,
                        0.5f,
                        1f
                    }, SKShaderTileMode.Clamp)
                };
            }
            canvas.DrawRoundRect(rect, paint);
            SKPaint skpaint = new SKPaint
            {
                IsAntialias = true
            };
            using (SKPaint skpaint2 = skpaint)
            {
                // The fill gradient spans only 0 to fillWidth, so the whole start-to-end color
                // range is compressed into the filled part. At 0.25 of 400 pixels, for instance,
                // the end color is reached at pixel 100.
                float right = fillWidth;
                float bottom = info.Height;
                SKRect skrect2 = new SKRect(0f, 0f, right, bottom);
                if (GradientMiddleColor.IsDefault)
                {
                    skpaint2.Shader = SKShader.CreateLinearGradient(new SKPoint(skrect2.Left, skrect2.Top), new SKPoint(skrect2.Right, skrect2.Top), new SKColor[]
                    {
                        GradientStartColor.ToSKColor(),
                        GradientEndColor.ToSKColor()
                    }, new float[]
                    {
                        0f,
                        1f
                    }, SKShaderTileMode.Clamp);
                }
                else
                {
                    skpaint2.Shader = SKShader.CreateLinearGradient(new SKPoint(skrect2.Left, skrect2.Top), new SKPoint(skrect2.Right, skrect2.Top), new SKColor[]
                    {
                        GradientStartColor.ToSKColor(),
                        GradientMiddleColor.ToSKColor(),
                        GradientEndColor.ToSKColor()
                    }, new float[]
                    {
                        0f,
                        0.5f,
                        1f
                    }, SKShaderTileMode.Clamp);
                }
                // This is drawn after the background so that the fill covers it, and the using
                // block disposes the fill paint afterwards.
                canvas.DrawRoundRect(skroundRect, skpaint2);
            }
        }
    }
}
