// Stand-in for the unserved Hardcodet.Wpf.TaskbarNotification: the tray icon element, with the XAML
// namespace the WPF host names it by. It keeps its context menu (FrameworkElement.ContextMenu) and is
// disposed when the app exits; it shows no icon.
using System;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.hardcodet.net/taskbar", "Hardcodet.Wpf.TaskbarNotification")]

namespace Hardcodet.Wpf.TaskbarNotification
{
    public class TaskbarIcon : FrameworkElement, IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed)
                return;
            IsDisposed = true;
            Visibility = Visibility.Collapsed;
        }
    }
}
