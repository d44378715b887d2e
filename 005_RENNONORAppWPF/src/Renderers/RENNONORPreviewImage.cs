/*
 * Lets the user drag a PreviewImageControl around the main window. A press on the image's parent
 * panel records where the image sits and where it was grabbed, then captures the mouse.
 * Main-window mouse moves then shift the panel with a TranslateTransform until the button is
 * released. OnElementChanged caches the element, its parent StackLayout, the window size and half
 * the image size. Appearing wires the handlers and Disappearing removes them, so OnElementChanged
 * must run before Appearing.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Controls;

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Controls.PreviewImageControl), typeof(RENNONOR.App.WPF.Renderers.RENNONORPreviewImage))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORPreviewImage : ImageRenderer
    {
        private bool _eventIsRegistered;

        private PreviewImageControl _previewImageControl;
        private FormsPanel _parent;
        private Xamarin.Forms.StackLayout _parentImageControl;

        private TranslateTransform _currentTT;
        /// <summary>
        /// Layout position of the parent StackLayout at the last press. It is null until the first
        /// MouseDown, which MouseMove relies on, since MouseMove acts only after a press has
        /// captured the mouse.
        /// </summary>
        private Xamarin.Forms.Point? _imagePosition;
        /// <summary>
        /// Offset of the press point from that layout position, in main-window coordinates.
        /// </summary>
        private double _deltaX, _deltaY;
        private double _heightWindow, _widthWindow;
        private double _halfImageWidth, _halfImageHeight;

        protected override void OnElementChanged(Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.Image> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                return;
            }

            if (e.OldElement != null || e.NewElement == null)
            {
                return;
            }

            _previewImageControl = e.NewElement as PreviewImageControl;

            _parentImageControl = _previewImageControl.Parent as Xamarin.Forms.StackLayout;

            // The window size is read once here, so resizing the window later does not change the
            // drag bounds.
            _heightWindow = Application.Current.MainWindow.Height;
            _widthWindow = Application.Current.MainWindow.Width;

            _halfImageHeight = _previewImageControl.Height / 2;
            _halfImageWidth = _previewImageControl.Width / 2;
        }

        protected override void Appearing()
        {
            base.Appearing();

            if (_eventIsRegistered)
            {
                return;
            }

            // Handlers are attached once per appearance; Disappearing detaches them.
            _eventIsRegistered = true;
            _parent = Control.Parent as FormsPanel;

            _parent.MouseDown += Control_MouseDown;
            _parent.MouseUp += Control_MouseUp;
            Application.Current.MainWindow.MouseMove += MainWindow_MouseMove;
            
        }

        protected override void Disappearing()
        {
            base.Disappearing();

            _parent.MouseDown -= Control_MouseDown;
            _parent.MouseUp -= Control_MouseUp;
            Application.Current.MainWindow.MouseMove -= MainWindow_MouseMove;
            _eventIsRegistered = false;
        }

        private void MainWindow_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_parent.IsMouseCaptured)
            {
                return;
            }

            var currentPosition = e.GetPosition(Application.Current.MainWindow);

            // Example with no earlier transform: the image is at (100, 50) and pressed at (130,
            // 60), giving a delta of (30, 10). Moving to (200, 100) gives x = 100 + 30 - 200 = -70
            // and y = -40, so the panel is translated by (70, 40), the cursor's own displacement.
            // An earlier transform is subtracted, so a new drag continues from where the last one
            // left the panel.
            double x = (_currentTT == null ? _imagePosition.Value.X : _imagePosition.Value.X - _currentTT.X) + _deltaX - currentPosition.X;
            double y = (_currentTT == null ? _imagePosition.Value.Y : _imagePosition.Value.Y - _currentTT.Y) + _deltaY - currentPosition.Y;

            // A move is dropped, and the panel stays at its last position, if the cursor comes
            // within half the image size of the right or bottom edge, or of the left or top edge
            // in the next check.
            if (currentPosition.X + _halfImageWidth > _widthWindow || currentPosition.Y + _halfImageHeight > _heightWindow)
            {
                return;
            }

            if (currentPosition.X < _halfImageWidth || currentPosition.Y < _halfImageHeight)
            {
                return;
            }

            _parent.RenderTransform = new TranslateTransform(-x, -y);
        }

        private void Control_MouseUp(object sender, MouseButtonEventArgs e)
        {
            _parent.ReleaseMouseCapture();
            // The transform is kept at release so the next drag starts from it; it is null if no
            // move was ever applied.
            _currentTT = _parent.RenderTransform as TranslateTransform;
        }

        private void Control_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var point = e.GetPosition(Application.Current.MainWindow);

            _imagePosition = new Xamarin.Forms.Point(_parentImageControl.X, _parentImageControl.Y);
            _deltaX = point.X - _imagePosition.Value.X;
            _deltaY = point.Y - _imagePosition.Value.Y;

            // Capture makes IsMouseCaptured true, which is the condition MainWindow_MouseMove
            // checks before moving anything.
            Mouse.Capture(_parent);
        }
    }
}
