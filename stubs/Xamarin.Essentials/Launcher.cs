// Stand-in for Xamarin.Essentials.Launcher (the served netstandard build throws): no browser or store app
// is here, so an address opened is kept in Opened and written to standard error.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        static readonly List<Uri> _opened = new List<Uri>();

        internal static IReadOnlyList<Uri> Opened
        {
            get { lock (_opened) return _opened.ToArray(); }
        }

        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            lock (_opened)
                _opened.Add(uri);
            Console.Error.WriteLine($"[essentials] open {uri}");
            return Task.CompletedTask;
        }
    }
}
