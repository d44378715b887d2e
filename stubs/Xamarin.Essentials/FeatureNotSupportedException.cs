// Stand-in for Xamarin.Essentials.FeatureNotSupportedException: what a feature this machine lacks throws.
using System;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message)
            : base(message)
        {
        }
    }
}
