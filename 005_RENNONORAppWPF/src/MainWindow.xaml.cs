/*
 * Main Xamarin.Forms host window, which also enforces a single running instance. The constructor
 * tries to take a named mutex. The first instance loads the Forms app, starts App Center analytics
 * and crash reporting, resolves platform services and reports launch. A later instance instead
 * broadcasts a registered window message and shuts down. The running instance receives that
 * message through a window hook attached in OnSourceInitialized and brings itself to the front.
 * Outside store mode, unhandled exceptions prompt the user for a description, which is then sent
 * to App Center along with the crash.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using Hardcodet.Wpf.TaskbarNotification;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.App.WPF.WinRT;
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Presentation.Desktop;
using RENNONOR.Presentation.Desktop.Services.PlatformUtilities;
using Application = System.Windows.Application;

namespace RENNONOR.App.WPF
{
    public partial class MainWindow : FormsApplicationPage
    {
        #region Private
        AppDomain _currentDomain;
        /// <summary>
        /// If the named mutex already exists, this constructor does not gain ownership, so the
        /// WaitOne in the constructor fails at once in a second process.
        /// </summary>
        private Mutex _singleInstance = new Mutex(true, "RENNONOR.App.WPF");
        IPlatformUtilities _platformUtilities;
        HwndSource _hwndSoure;
        #endregion

        #region Properties
        ILifecycleEventPropagator LifecycleEventPropagator { set; get; }
        #endregion

        #region Constructions
        public MainWindow()
        {
            InitializeComponent();
            _currentDomain = AppDomain.CurrentDomain;
            _currentDomain.UnhandledException += CurrentDomain_UnhandledException;
            // StateChanged and Activated share one handler, so both restoring and activating a
            // window in Normal state run RestoreWindowAction.
            StateChanged += MainWindow_Changed;
            Activated += MainWindow_Changed;
            Forms.Init();
            // With a zero timeout, WaitOne returns immediately. Mutex ownership is recursive, so
            // in the first process this succeeds on top of the ownership taken at construction.
            if (_singleInstance.WaitOne(TimeSpan.Zero, true))
            {
                LoadApplication(new AudioHubApp(_singleInstance));
                AppCenter.Start(Constants.APP_CENTER_KEY, typeof(Analytics), typeof(Crashes));
                if (_platformUtilities == null)
                {
                    _platformUtilities = DependencyService.Get<IPlatformUtilities>(DependencyFetchTarget.GlobalInstance);
                }

                LifecycleEventPropagator = DependencyService.Get<ILifecycleEventPropagator>(DependencyFetchTarget.GlobalInstance);
                LifecycleEventPropagator.OnLaunched();
                // Releases only the WaitOne acquisition. The ownership from construction remains,
                // so later launches still fail WaitOne.
                _singleInstance.ReleaseMutex();
            }
            else
            {
                // Another instance holds the mutex. Broadcasting SHOW_RENNONOR to all top-level
                // windows lets that instance's HwndHook bring it forward; this process then exits.
                NativeMethod.PostMessage((IntPtr)NativeMethod.HWND_BROADCAST, NativeMethod.SHOW_RENNONOR, IntPtr.Zero, IntPtr.Zero);
                Application.Current.Shutdown();
            }
        }
        /// <summary>
        /// Acts only when the window is Normal, so minimizing or maximizing does nothing. The
        /// null-conditional is needed because _platformUtilities is set only in the first-instance
        /// branch.
        /// </summary>
        private void MainWindow_Changed(object sender, EventArgs e)
        {
            switch (Application.Current.MainWindow.WindowState)
            {
                case WindowState.Normal:
                    {
                        _platformUtilities?.RestoreWindowAction();
                        break;
                    }
                default:
                    break;
            }
        }
        /// <summary>
        /// Blocks on the diagnostics dialog before reporting. It builds a log structure from the
        /// user's text and attaches its third item as a plain-text attachment named "file" to the
        /// tracked error.
        /// </summary>
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if(GlobalState.Instance.RunMode != RUN_MODE.STORE)
            {
                ConfirmDiagnosticsMessageBox.ShowPopup();
                Exception ex = (Exception)e.ExceptionObject;
                // Passes an empty first argument and the dialog's text; only Item3 of the returned
                // tuple is used.
                var result = RENNONORLocator.Instance.Resolve<IAppCenterLogging>().GetLogFileStructure(string.Empty, ConfirmDiagnosticsMessageBox.ReturnString);
                // For attachment with `text/plain` content type.
                ErrorAttachmentLog[] attachments = new ErrorAttachmentLog[1];
                attachments[0] = ErrorAttachmentLog.AttachmentWithText(result.Item3, "file");
                Crashes.TrackError(ex, null, attachments);
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Restores a minimized main window, activates it if it is inactive, and shows it. Being
        /// static, it can be shared by the tray handler and the message hook.
        /// </summary>
        public static void OpenApplication()
        {
            if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
            {
                Application.Current.MainWindow.WindowState = WindowState.Normal;
            }
            if (!Application.Current.MainWindow.IsActive)
            {
                Application.Current.MainWindow.Activate();
            }
            Application.Current.MainWindow.Show();
        }
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Collapses the Forms command bar to zero height and removes the window border. These
            // template parts are looked up again on each activation.
            var commandBar = ((System.Windows.Controls.Grid)Template.FindName("PART_CommandsBar", this));
            commandBar.Background = Color.FromHex("#121212").ToBrush();
            commandBar.Height = 0;
            ((System.Windows.Controls.Border)Template.FindName("BorderWindow", this)).BorderThickness = new System.Windows.Thickness(0);
            ResizeMode = ResizeMode.NoResize;
            WindowStyle = WindowStyle.None;
        }        
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // A window handle exists only from OnSourceInitialized onward, which is why the hook
            // is attached here rather than in the constructor.
            _hwndSoure = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            _hwndSoure?.AddHook(HwndHook);
        }
        [System.Diagnostics.DebuggerStepThrough]
        IntPtr HwndHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // The value comes from RegisterWindowMessage, so it matches the message the second
            // instance broadcasts. Only this message is marked handled; zero is returned for all
            // messages.
            if (msg == NativeMethod.SHOW_RENNONOR)
            {
                BringWindowToFront();

                handled = true;
            }

            return IntPtr.Zero;
        }
        void BringWindowToFront()
        {
            OpenApplication();
            this.Activate();
        }
        /// <summary>
        /// Tray menu command: shows the window, then runs the platform restore action.
        /// </summary>
        private void TrayOpenDashboard_Clicked(object sender, RoutedEventArgs e)
        {
            OpenApplication();
            _platformUtilities?.RestoreWindowAction();
        }
        /// <summary>
        /// Requests WPF shutdown, disposes the tray icon so it is removed, then ends the process at
        /// once with exit code 0.
        /// </summary>
        private void CloseCS_Clicked(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
            TBNotifyIcon.Dispose();
            TBNotifyIcon = null;
            Environment.Exit(0);
        }
        #endregion
    }
}
