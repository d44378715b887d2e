// Stand-in for CarouselView.FormsPlugin.Abstractions.CarouselViewControl (the package is not served
// here): only the members RENNONOR uses (ItemsSource, ItemTemplate, Position). With no platform
// renderer to swipe between pages, the control shows the page at Position: the ItemTemplate's content
// bound to that item. Setting Position (a binding, or a host/test standing in for a swipe) shows another
// page; Position is two-way, as in the package, so the view model's ScreenPosition follows it.
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    public class CarouselViewControl : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselViewControl), null,
                                    propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CarouselViewControl), null,
                                    propertyChanged: (bindable, oldValue, newValue) => ((CarouselViewControl)bindable).ShowCurrentItem());

        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(int), typeof(CarouselViewControl), 0, BindingMode.TwoWay,
                                    propertyChanged: (bindable, oldValue, newValue) => ((CarouselViewControl)bindable).ShowCurrentItem());

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        /// <summary>
        /// Index of the page shown.
        /// </summary>
        public int Position
        {
            get => (int)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        /// <summary>
        /// The item of the page shown, or null while there is none.
        /// </summary>
        public object CurrentItem { get; private set; }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (CarouselViewControl)bindable;
            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= control.OnItemsChanged;
            }
            if (newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += control.OnItemsChanged;
            }
            control.ShowCurrentItem();
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ShowCurrentItem();
        }

        private void ShowCurrentItem()
        {
            object item = ItemAt(Position);
            if (item == null || ItemTemplate == null)
            {
                CurrentItem = null;
                Content = null;
                return;
            }
            if (ReferenceEquals(item, CurrentItem) && Content != null)
            {
                return;
            }

            DataTemplate template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
            var view = (Xamarin.Forms.View)template.CreateContent();
            view.BindingContext = item;
            CurrentItem = item;
            Content = view;
        }

        private object ItemAt(int position)
        {
            if (ItemsSource == null || position < 0)
            {
                return null;
            }
            int index = 0;
            foreach (object item in ItemsSource)
            {
                if (index++ == position)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
