// Stand-in for the unserved SkiaSharp.Views.Forms package: only what RENNONOR calls. With no
// platform renderer, the view paints into an in-memory raster surface of its laid-out size each
// time it is invalidated or resized; LastSnapshot keeps the last picture it drew.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKCanvasView : View
    {
        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>
        /// Size in pixels of the surface of the last paint; empty before the first one.
        /// </summary>
        public SKSize CanvasSize { get; private set; }

        /// <summary>
        /// The image of the last paint, or null before the first one.
        /// </summary>
        public SKImage LastSnapshot { get; private set; }

        /// <summary>
        /// Paints now, on a surface as large as the view; nothing is painted while the view has no
        /// size yet (the first layout paints it).
        /// </summary>
        public void InvalidateSurface()
        {
            int width = (int)Math.Ceiling(Width);
            int height = (int)Math.Ceiling(Height);
            if (width <= 0 || height <= 0)
            {
                return;
            }

            var info = new SKImageInfo(width, height, SKImageInfo.PlatformColorType, SKAlphaType.Premul);
            using (SKSurface surface = SKSurface.Create(info))
            {
                if (surface == null)
                {
                    return;
                }

                CanvasSize = new SKSize(width, height);
                OnPaintSurface(new SKPaintSurfaceEventArgs(surface, info));
                surface.Canvas.Flush();

                SKImage previous = LastSnapshot;
                LastSnapshot = surface.Snapshot();
                previous?.Dispose();
            }
        }

        protected virtual void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            PaintSurface?.Invoke(this, e);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            InvalidateSurface();
        }
    }

    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }

        public SKImageInfo Info { get; }
    }

    public static class Extensions
    {
        public static SKColor ToSKColor(this Color color)
        {
            return new SKColor((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255), (byte)(color.A * 255));
        }
    }
}
