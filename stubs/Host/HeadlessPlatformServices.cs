// Stand-in for the Xamarin.Forms platform services that Forms.Init sets on Android/Windows
// (Device.PlatformServices): the main thread, timers, named sizes, hashes, streams, storage, the
// runtime platform the shared code switches on. Nothing is drawn: a view's native size is estimated
// from its text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace RENNONOR.Host.Platform
{
    sealed class HeadlessPlatformServices : IPlatformServices
    {
        static readonly HttpClient _http = new HttpClient();

        readonly MainThreadDispatcher _dispatcher;
        readonly HashSet<Timer> _timers = new HashSet<Timer>();

        public HeadlessPlatformServices(MainThreadDispatcher dispatcher, string runtimePlatform)
        {
            _dispatcher = dispatcher;
            RuntimePlatform = runtimePlatform;
        }

        public string RuntimePlatform { get; set; }

        public bool IsInvokeRequired => !_dispatcher.IsMainThread;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => _dispatcher.Post(action);

        public Ticker CreateTicker() => new HeadlessTicker(_dispatcher);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        // The sizes the Android platform gives (entries are larger by default).
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Default:
                    return typeof(Entry).IsAssignableFrom(targetElementType) || typeof(Editor).IsAssignableFrom(targetElementType)
                        || typeof(SearchBar).IsAssignableFrom(targetElementType) ? 18 : 14;
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 18;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: throw new ArgumentOutOfRangeException(nameof(size));
            }
        }

        // No platform colours by name here.
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            if (uri.IsFile)
                return File.OpenRead(uri.LocalPath);
            var response = await _http.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() =>
            new HeadlessIsolatedStorage(Path.Combine(FormsHost.DataDirectory, "isolated-storage"));

        public void OpenUriAction(Uri uri) => FormsHost.RecordOpenedUri(uri);

        // Like the phone's timers: the callback runs on the main thread, again after each interval while it
        // returns true.
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => _dispatcher.Post(() =>
            {
                var again = false;
                try
                {
                    again = callback();
                }
                finally
                {
                    if (again)
                        timer.Change(interval, Timeout.InfiniteTimeSpan);
                    else
                        lock (_timers)
                        {
                            _timers.Remove(timer);
                            timer.Dispose();
                        }
                }
            }));
            lock (_timers)
                _timers.Add(timer);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication() => FormsHost.RecordQuit();

        // No native view measures itself here: a text view is as wide as its text at half its font size a
        // character, one line high; other views ask for nothing.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text;
            double fontSize;
            switch (view)
            {
                case Label label: text = label.Text; fontSize = label.FontSize; break;
                case Button button: text = button.Text; fontSize = button.FontSize; break;
                case Entry entry: text = entry.Text ?? entry.Placeholder; fontSize = entry.FontSize; break;
                case Editor editor: text = editor.Text ?? editor.Placeholder; fontSize = editor.FontSize; break;
                default: return new SizeRequest(Size.Zero);
            }
            var width = Math.Min((text ?? string.Empty).Length * fontSize / 2, widthConstraint);
            var height = Math.Min(fontSize * 1.2, heightConstraint);
            return new SizeRequest(new Size(width, height));
        }
    }
}
