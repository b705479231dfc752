/*
 * Builds a drop-down picker from an entry and an image button side by side, with a hidden list
 * view beneath them. Most bindable properties just pass their new value straight into one of those
 * child views in their changed callbacks. Tapping the button toggles the list. Tapping an item
 * hides the list and writes SelectedItem, whose changed callback fills the entry text and raises
 * SelectedItemChanged with the item's position in ItemsSource. Because the event hangs off the
 * property callback, a binding that sets SelectedItem raises it just as a tap does.
 */
using System;
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace VeldeRo.Controls
{
    /// <summary>
    /// A drop-down list: an entry shows the selected item's EntryDisplayPath text, and the button
    /// beside it opens the list of items; choosing one closes the list and raises
    /// SelectedItemChanged. Setting SelectedItem from a binding raises it too.
    /// </summary>
    public class ComboBox : ContentView
    {
        /// <summary>
        /// The list view holds the only copy of the source shown to the user, and SelectedItem is
        /// kept when the source is replaced.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ComboBox), null,
            propertyChanged: (b, o, n) => ((ComboBox)b)._listView.ItemsSource = (IEnumerable)n);
        /// <summary>
        /// Two-way by default, so a tapped item is written back to the bound view-model property.
        /// The changed callback runs only when the new value differs from the old, so tapping the
        /// item already selected raises no event.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ComboBox), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((ComboBox)b).OnSelectedItemChanged(n));
        /// <summary>
        /// Has no changed callback: it is read only when SelectedItem changes, so setting it
        /// afterwards leaves the entry's current text as it is.
        /// </summary>
        public static readonly BindableProperty EntryDisplayPathProperty = BindableProperty.Create(nameof(EntryDisplayPath), typeof(string), typeof(ComboBox), null);
        public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(ComboBox), false,
            propertyChanged: (b, o, n) => ((ComboBox)b)._entry.IsReadOnly = (bool)n);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(ComboBox), null,
            propertyChanged: (b, o, n) => ((ComboBox)b)._entry.Placeholder = (string)n);
        public static readonly BindableProperty ImageBackgroundColorProperty = BindableProperty.Create(nameof(ImageBackgroundColor), typeof(Color), typeof(ComboBox), Color.Default,
            propertyChanged: (b, o, n) => ((ComboBox)b)._button.BackgroundColor = (Color)n);
        public static readonly BindableProperty DropdownImageSourceProperty = BindableProperty.Create(nameof(DropdownImageSource), typeof(ImageSource), typeof(ComboBox), null,
            propertyChanged: (b, o, n) => ((ComboBox)b)._button.Source = (ImageSource)n);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ComboBox), null,
            propertyChanged: (b, o, n) => ((ComboBox)b)._listView.ItemTemplate = (DataTemplate)n);

        public event EventHandler<SelectedItemChangedEventArgs> SelectedItemChanged;

        private readonly Entry _entry = new Entry { HorizontalOptions = LayoutOptions.FillAndExpand };
        private readonly ImageButton _button = new ImageButton { WidthRequest = 40 };
        /// <summary>
        /// Starts hidden; it is shown only by the button.
        /// </summary>
        private readonly ListView _listView = new ListView { IsVisible = false };

        public ComboBox()
        {
            // Toggles rather than opens, so a second tap closes the list without making a choice.
            _button.Clicked += (s, e) => _listView.IsVisible = !_listView.IsVisible;
            _listView.ItemTapped += (s, e) =>
            {
                // Hides the list before setting SelectedItem, so the list is already closed when
                // SelectedItemChanged handlers run.
                _listView.IsVisible = false;
                SelectedItem = e.Item;
            };
            Content = new StackLayout
            {
                Children =
                {
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { _entry, _button } },
                    _listView
                }
            };
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public string EntryDisplayPath { get => (string)GetValue(EntryDisplayPathProperty); set => SetValue(EntryDisplayPathProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public Color ImageBackgroundColor { get => (Color)GetValue(ImageBackgroundColorProperty); set => SetValue(ImageBackgroundColorProperty, value); }
        public ImageSource DropdownImageSource { get => (ImageSource)GetValue(DropdownImageSourceProperty); set => SetValue(DropdownImageSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

        private void OnSelectedItemChanged(object item)
        {
            // Picks the entry text in three cases: a null item clears it, a null display path uses
            // ToString, and otherwise the named public property is read by reflection. A missing
            // property or a null value also clears the entry; path "VenueName" on an item with
            // that property shows its value.
            _entry.Text = item == null ? null
                : EntryDisplayPath == null ? item.ToString()
                : item.GetType().GetProperty(EntryDisplayPath)?.GetValue(item)?.ToString();
            // Copies the source into a list to find the position. A null source or an item not in
            // it gives -1, and with duplicates the first match wins.
            int index = ItemsSource?.Cast<object>().ToList().IndexOf(item) ?? -1;
            SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs(item, index));
        }
    }
}
