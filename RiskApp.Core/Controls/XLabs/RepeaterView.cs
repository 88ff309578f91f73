/*
 * Keeps a vertical stack of child views matched one to one with the items of ItemsSource. Setting
 * ItemsSource moves the change subscription from the old collection to the new one and rebuilds,
 * and setting ItemTemplate rebuilds too. Collection events patch Children in place when their
 * indices fit the current children; anything else falls back to a full rebuild.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace RiskApp.Core.Controls.XLabs
{
    /// <summary>
    /// Stack of one view per item, each made from ItemTemplate with the item as its binding
    /// context; an observable ItemsSource keeps the rows in step with the collection.
    /// </summary>
    public class RepeaterView<T> : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource", typeof(IEnumerable<T>), typeof(RepeaterView<T>), null, BindingMode.OneWay, propertyChanged: ItemsSourcePropertyChanged);

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create("ItemTemplate", typeof(DataTemplate), typeof(RepeaterView<T>), null, propertyChanged: (bindable, oldValue, newValue) => ((RepeaterView<T>)bindable).Rebuild());

        public IEnumerable<T> ItemsSource
        {
            get { return (IEnumerable<T>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        /// <summary>
        /// Unsubscribing from the old collection stops a replaced source from still editing this
        /// view's children.
        /// </summary>
        private static void ItemsSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var repeater = (RepeaterView<T>)bindable;
            var oldCollection = oldValue as INotifyCollectionChanged;
            if (oldCollection != null)
                oldCollection.CollectionChanged -= repeater.OnCollectionChanged;
            var newCollection = newValue as INotifyCollectionChanged;
            if (newCollection != null)
                newCollection.CollectionChanged += repeater.OnCollectionChanged;
            repeater.Rebuild();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (ItemTemplate == null)
                return;

            switch (e.Action)
            {
                // Adding two items at index 3 to three children passes the guard (3 <= 3) and
                // inserts them at 3 and 4; an index of -1 or one past the end goes to the rebuild
                // instead.
                case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0 && e.NewStartingIndex <= Children.Count:
                    for (int i = 0; i < e.NewItems.Count; i++)
                        Children.Insert(e.NewStartingIndex + i, CreateView(e.NewItems[i]));
                    break;
                case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0 && e.OldStartingIndex + e.OldItems.Count <= Children.Count:
                    // Each removal shifts later children down, so removing at the same index each
                    // time takes out the whole run: two items at index 1 of five children removes
                    // the original children 1 and 2.
                    for (int i = 0; i < e.OldItems.Count; i++)
                        Children.RemoveAt(e.OldStartingIndex);
                    break;
                case NotifyCollectionChangedAction.Replace when e.NewStartingIndex >= 0 && e.NewStartingIndex + e.NewItems.Count <= Children.Count:
                    for (int i = 0; i < e.NewItems.Count; i++)
                    {
                        Children.RemoveAt(e.NewStartingIndex + i);
                        Children.Insert(e.NewStartingIndex + i, CreateView(e.NewItems[i]));
                    }
                    break;
                // Move, Reset and any event whose indices fall outside the current children are
                // redrawn from ItemsSource.
                default:
                    Rebuild();
                    break;
            }
        }

        private void Rebuild()
        {
            // Clearing first means a null source or a null template leaves the stack empty.
            Children.Clear();
            if (ItemsSource == null || ItemTemplate == null)
                return;
            foreach (T item in ItemsSource)
                Children.Add(CreateView(item));
        }

        private View CreateView(object item)
        {
            var view = (View)ItemTemplate.CreateContent();
            view.BindingContext = item;
            return view;
        }
    }
}
