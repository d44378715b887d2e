// The headless start of the three apps (desktop, tb, evvezo). For now it only names them;
// the issue on the start fills in what the Android/WPF host does.
using System;

namespace RENNONOR.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.Error.WriteLine("usage: --app desktop|tb|evvezo [--device NAME]... (the start is not joined yet)");
            return 2;
        }
    }
}
