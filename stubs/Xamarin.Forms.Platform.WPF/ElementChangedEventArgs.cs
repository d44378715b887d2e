// Stand-in for Xamarin.Forms.Platform.WPF (not served): the element a renderer leaves and the one it takes.
using System;

namespace Xamarin.Forms.Platform.WPF
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; private set; }

        public TElement NewElement { get; private set; }
    }
}
