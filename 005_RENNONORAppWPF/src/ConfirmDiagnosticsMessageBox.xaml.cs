/*
 * Modal, always-on-top, borderless dialog that collects free text for a diagnostics report.
 * ShowPopup creates a fresh window and blocks in ShowDialog. OK copies the text box into the
 * static ReturnString before closing, while Cancel closes without touching it. Callers read
 * ReturnString after ShowPopup returns.
 */
using System.Windows;

namespace RENNONOR.App.WPF
{
    public partial class ConfirmDiagnosticsMessageBox : Window
    {
        #region Property
        /// <summary>
        /// Static and shared by every instance, so it holds only the result of the most recent
        /// dialog.
        /// </summary>
        public static string ReturnString;
        #endregion
        #region Construct
        public ConfirmDiagnosticsMessageBox()
        {
            InitializeComponent();
            this.Topmost = true;
            // Reset on each construction, so a Cancel leaves an empty string rather than the text
            // from an earlier dialog.
            ReturnString = string.Empty;
        }
        #endregion
        #region Method
        public static bool? ShowPopup()
        {
            ConfirmDiagnosticsMessageBox msg = new ConfirmDiagnosticsMessageBox();
            return msg.ShowDialog();
        }
        protected override void OnActivated(System.EventArgs e)
        {
            base.OnActivated(e);
            this.ResizeMode = ResizeMode.NoResize;
            // Resize and window chrome are removed on every activation, not just once.
            this.WindowStyle = WindowStyle.None;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            ReturnString = txt.Text;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Rectangle_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        #endregion
    }
}
