/*
 * A Frame that draws an SVG embedded in the assembly onto a SkiaSharp canvas and runs a bound
 * command when tapped. Setting Source only invalidates the canvas; the load, parse and conversion
 * to an SKPicture all happen inside the paint handler, so the SVG is read again on every repaint.
 * The picture is centred and scaled to fit the canvas while keeping its aspect ratio. A finalizer
 * detaches the tap handler and drops the references to the canvas and the recognizer.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Svg.Model;
using Svg.Skia;
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.View.Controls.Images
{
    public class SvgImageControl : Frame
    {
        #region BINDABLE PROPERTY FOR SOURCE 

        /// <summary>
        /// No binding mode is given, so the default OneWay applies. RedrawCanvas fires on each
        /// change of Source.
        /// </summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(string), typeof(SvgImageControl), default(string), propertyChanged: RedrawCanvas);
        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        #endregion

        #region BINDABLE PROPERTIES FOR CLICKEDCOMMAND

        /// <summary>
        /// The default is TwoWay. The command is read only when a tap occurs.
        /// </summary>
        public static readonly BindableProperty ClickedCommandProperty =
            BindableProperty.Create(propertyName: "ClickedCommand", returnType: typeof(ICommand),
                declaringType: typeof(SvgImageControl), defaultValue: default(ICommand),
                defaultBindingMode: BindingMode.TwoWay);

        public ICommand ClickedCommand
        {
            get => (ICommand)GetValue(ClickedCommandProperty);
            set => SetValue(ClickedCommandProperty, value);
        }

        #endregion

        /// <summary>
        /// The canvas is the Frame's only content; all drawing arrives through its PaintSurface
        /// event.
        /// </summary>
        private SKCanvasView _canvasView;
        private TapGestureRecognizer _tapGestureRecognizer;

        /// <summary>
        /// Prefix for embedded resource names. Source is appended as given, so it must carry the
        /// extension: "home.svg" resolves to "RENNONOR.Presentation.Desktop.Assets.home.svg".
        /// </summary>
        private readonly string _svgPath = "RENNONOR.Presentation.Desktop.Assets.";

        #region CONTRUCTOR AND DESTRUCTOR

        public SvgImageControl()
        {
            _canvasView = new SKCanvasView();
            _tapGestureRecognizer = new TapGestureRecognizer();

            Padding = new Thickness(0);
            HasShadow = false;
            BackgroundColor = Color.Transparent;
            Content = _canvasView;

            _canvasView.PaintSurface += CanvasViewOnPaintSurface;

            // Any recognizer already present is removed, so the tap recognizer added below is the
            // only one on this Frame.
            if (GestureRecognizers.Count > 0)
            {
                GestureRecognizers.Clear();
            }

            // Removing the handler before adding it keeps it from being attached twice to the same
            // recognizer.
            _tapGestureRecognizer.Tapped -= OnSvgImageTapped;
            _tapGestureRecognizer.Tapped += OnSvgImageTapped;
            GestureRecognizers.Add(_tapGestureRecognizer);
        }

        ~SvgImageControl()
        {
            ReleaseResources();
        }

        #endregion

        /// <summary>
        /// This is the static callback that BindableProperty.Create requires. It only schedules a
        /// repaint, and that repaint reloads the SVG from the new Source.
        /// </summary>
        private static void RedrawCanvas(BindableObject bindable, object oldvalue, object newvalue)
        {
            (bindable as SvgImageControl)?._canvasView.InvalidateSurface();
        }

        private void CanvasViewOnPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            var canvas = args.Surface.Canvas;

            // Clearing first means that every early return below leaves a blank canvas rather than
            // the previous image.
            canvas.Clear();

            //--- if the source is null then return empty image
            if(string.IsNullOrEmpty(Source)) 
                return;

            //--- if source is not null then load image from svg 
            using (var stream = GetType().GetTypeInfo().Assembly.GetManifestResourceStream(_svgPath + Source))
            {
                // The resource name is the prefix plus Source. A name that matches no embedded
                // resource yields a null stream, and nothing is drawn.
                if(stream == null)
                    return;

                var svgDocument = Svg.SvgDocument.Open<Svg.SvgDocument>(stream);

                if(svgDocument == null)
                    return;

                var documents = new HashSet<System.Uri> { svgDocument.BaseUri };

                var skiaModel = new SkiaModel(new SKSvgSettings());
                var skDrawable = SvgExtensions.ToDrawable(svgDocument, new SkiaAssetLoader(skiaModel), documents, out var bounds);

                if(skDrawable == null || !bounds.HasValue)
                    return;

                // Snapshot returns a shim picture from Svg.Skia. The pattern match converts it to
                // a real SKPicture only when it has that type; otherwise the result is null.
                SKPicture skPicture = skDrawable.Snapshot(bounds.GetValueOrDefault()) is ShimSkiaSharp.SKPicture snapshot ? skiaModel.ToSKPicture(snapshot) : null;

                if(skPicture == null)
                    return;

                float width = skPicture.CullRect.Width;
                float height = skPicture.CullRect.Height;

                // A picture with no area has nothing to draw, so stop before any transform is
                // applied.
                if(width <= 0 || height <= 0)
                    return;

                SKImageInfo imageInfo = args.Info;

                // This moves the origin to the canvas centre. Together with the later scale and
                // reverse translate, it places the centre of the SVG's bounds there.
                canvas.Translate((float)imageInfo.Width / 2, (float)imageInfo.Height / 2);

                var rectBounds = bounds.HasValue ? skiaModel.ToSKRect(bounds.Value) : (SKRect?)null;

                if(rectBounds == null)
                    return;

                // Example: a 200x100 canvas with 50x50 bounds gives scaleX 4 and scaleY 2. The
                // smaller value, 2, is used, so the image draws at 100x100, centred, with empty
                // bands on the left and right.
                var scaleX = imageInfo.Width / rectBounds.Value.Width;
                var scaleY = imageInfo.Height / rectBounds.Value.Height;
                var scale = Math.Min(scaleX, scaleY);

                canvas.Scale(scale);
                // Canvas transforms compose so that this last translate acts first on drawn
                // points: the bounds centre moves to the origin, is then scaled, and is then
                // shifted to the canvas centre.
                canvas.Translate(-rectBounds.Value.MidX, -rectBounds.Value.MidY);
                canvas.DrawPicture(skPicture);
            }
        }

        /// <summary>
        /// Taps on a disabled control are ignored; otherwise the bound command runs with a null
        /// parameter.
        /// </summary>
        private void OnSvgImageTapped(object sender, EventArgs e)
        {
            if(!IsEnabled)
                return;

            this?.ClickedCommand?.Execute(null);
        }

        /// <summary>
        /// Called from the finalizer. It detaches the tap handler and sets both fields to null;
        /// each step checks for null first, so the method runs cleanly when either field is already
        /// cleared.
        /// </summary>
        private void ReleaseResources()
        {
            if(_tapGestureRecognizer != null)
            {
                _tapGestureRecognizer.Tapped -= OnSvgImageTapped;
                _tapGestureRecognizer = null;
            }

            if(_canvasView != null)
            {
                _canvasView = null;
            }
        }
    }
}
