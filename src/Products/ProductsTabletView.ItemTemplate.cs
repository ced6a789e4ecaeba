/*
 * Builds, in code, the list-view cell for one product on the tablet layout: a two-column,
 * seven-row grid with the image, name and edit/delete buttons on row 0, title/value label pairs on
 * rows 1–5, a color dot on row 6, and two divider lines. LoadDataTemplate creates the cell and
 * grid and uses AddTitleLabel and AddValueLabel for the repeated label rows. Icons, the font, the
 * converter and the command source are resolved through FindResource and FindReference. Both
 * search parentValues in order, and both throw KeyNotFoundException when nothing matches.
 */
namespace ErpApp.Pages.Products
{
    using System.Collections.Generic;
    using FFImageLoading.Forms;
    using Telerik.XamarinForms.DataControls.ListView;
    using Telerik.XamarinForms.Input;
    using Telerik.XamarinForms.Primitives;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    public partial class ProductsTabletView : ContentView
    {
        private sealed partial class ProductItemTemplate
        {
            /// <summary>
            /// Returns a new ListViewTemplateCell on every call, so the list view can create as
            /// many cells as it needs; any missing resource key or name makes the whole call throw.
            /// </summary>
            internal object LoadDataTemplate()
            {
                Thickness itemSpacing = new Thickness(0d, 0d, 0d, 10d);
                Thickness itemSpacingL = new Thickness(40d, 0d, 0d, 0d);
                Thickness imageItemSpacingL = new Thickness(40d, 10d, 0d, 5d);
                // Color components are red, green, blue and alpha in the 0–1 range, with alpha 1
                // meaning fully opaque.
                Color TitleLabelColor = new Color(0.7372549176216125, 0.7372549176216125, 0.7372549176216125, 1d);
                Color LineColor = new Color(0.843137264251709, 0.843137264251709, 0.843137264251709, 1d);

                var cell = new ListViewTemplateCell();
                NameScope.SetNameScope(cell, new NameScope());

                var layout = new Grid
                {
                    RowSpacing = 0d,
                    ColumnSpacing = 20d
                };

                var resources = new ResourceDictionary();
                // The same spacing and color values are also passed directly to the helpers below,
                // so these grid resources only serve lookups made against the grid itself.
                resources.Add("itemSpacing", itemSpacing);
                resources.Add("itemSpacingL", itemSpacingL);
                resources.Add("imageItemSpacingL", imageItemSpacingL);
                resources.Add("TitleLabelColor", TitleLabelColor);
                resources.Add("LineColor", LineColor);
                layout.Resources = resources;

                // Row 0 holds the header, rows 1–5 the property pairs and row 6 the color plus the
                // bottom line; sideLine spans all seven rows, so this count and that span must
                // change together.
                for (int row = 0; row < 7; row++)
                {
                    layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                }
                // Column 0 is auto-sized to its widest child, the image or a title label; column 1
                // uses the default star width and takes the remaining space.
                layout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                layout.ColumnDefinitions.Add(new ColumnDefinition());

                var image = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 100d,
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = imageItemSpacingL
                };
                Grid.SetRow(image, 0);
                Grid.SetColumn(image, 0);
                image.SetBinding(CachedImage.SourceProperty, new Binding("ImageURL"));
                layout.Children.Add(image);

                // The 130 right margin keeps the name clear of the two buttons that share this
                // cell at its right end (margins 70 and 40), and tail truncation cuts long names
                // instead of letting them overlap the buttons.
                var nameLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    FontAttributes = FontAttributes.Bold,
                    Margin = new Thickness(0d, 0d, 130d, 0d),
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    TextColor = new Color(0.29019609093666077, 0.2862745225429535, 0.2862745225429535, 1d)
                };
                Grid.SetRow(nameLabel, 0);
                Grid.SetColumn(nameLabel, 1);
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                layout.Children.Add(nameLabel);

                var editButton = new Button
                {
                    Text = (string)FindResource("icon-pencil"),
                    FontFamily = (string)FindResource("IconsFont"),
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0d, 0d, 70d, 0d)
                };
                Grid.SetRow(editButton, 0);
                Grid.SetColumn(editButton, 1);
                // The cell's binding context is the product item, so the command is read from the
                // binding context of the element named LayoutRoot; the "." parameter passes the
                // item itself to the command.
                editButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.EditProductCommand", source: FindReference("LayoutRoot")));
                editButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
                layout.Children.Add(editButton);

                var deleteButton = new Button
                {
                    Text = (string)FindResource("icon-cancel-3"),
                    FontFamily = (string)FindResource("IconsFont"),
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0d, 0d, 40d, 0d)
                };
                Grid.SetRow(deleteButton, 0);
                Grid.SetColumn(deleteButton, 1);
                // Same pattern as the edit button: the command comes from LayoutRoot's binding
                // context and the parameter is the bound item.
                deleteButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.DeleteProductCommand", source: FindReference("LayoutRoot")));
                deleteButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
                layout.Children.Add(deleteButton);

                AddTitleLabel(layout, "Product ID", 1, TitleLabelColor, itemSpacingL);
                AddValueLabel(layout, new Binding("ProductNumber"), 1, itemSpacing);

                AddTitleLabel(layout, "Weight", 2, TitleLabelColor, itemSpacingL);
                // The format appends a unit, so a Weight of 2.5 shows as "2.5 lb"; {0:C} below
                // formats Price as currency in the current culture.
                AddValueLabel(layout, new Binding("Weight", stringFormat: "{0} lb"), 2, itemSpacing);

                AddTitleLabel(layout, "Price", 3, TitleLabelColor, itemSpacingL);
                AddValueLabel(layout, new Binding("Price", stringFormat: "{0:C}"), 3, itemSpacing);

                AddTitleLabel(layout, "Location", 4, TitleLabelColor, itemSpacingL);
                AddValueLabel(layout, new Binding("Location"), 4, itemSpacing);

                AddTitleLabel(layout, "Stock Level", 5, TitleLabelColor, itemSpacingL);
                AddValueLabel(layout, new Binding("StockLevel"), 5, itemSpacing);

                // This title gets a bottom margin of 5 instead of itemSpacingL's 0, since it is
                // the last row and sits just above the bottom line.
                AddTitleLabel(layout, "Color", 6, TitleLabelColor, new Thickness(40d, 0d, 0d, 5d));

                var colorDot = new RadPath
                {
                    WidthRequest = 12d,
                    HeightRequest = 12d,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    Geometry = Geometries.Circle,
                    Margin = itemSpacing
                };
                Grid.SetRow(colorDot, 6);
                Grid.SetColumn(colorDot, 1);
                // The Fill comes from the item's Brush property, so the dot shows the product's
                // own color.
                colorDot.SetBinding(RadPath.FillProperty, new Binding("Brush", BindingMode.OneWay));
                layout.Children.Add(colorDot);

                var bottomLine = new RadBorder
                {
                    HeightRequest = 1d,
                    VerticalOptions = LayoutOptions.End,
                    BorderColor = LineColor
                };
                // A 1-unit-high border aligned to the end of row 6 and spanning both columns draws
                // a separator below each item.
                Grid.SetRow(bottomLine, 6);
                Grid.SetColumnSpan(bottomLine, 2);
                layout.Children.Add(bottomLine);

                var sideLine = new RadBorder
                {
                    WidthRequest = 1d,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BorderColor = LineColor
                };
                // Spanning all seven rows with End alignment in column 1 puts a full-height
                // vertical line on the cell's right edge.
                Grid.SetRowSpan(sideLine, 7);
                Grid.SetColumn(sideLine, 1);
                // The divider is shown or hidden from the item's Index through IsEvenConverter,
                // so only some rows draw a right-hand line between columns.
                sideLine.SetBinding(VisualElement.IsVisibleProperty, new Binding("Index", converter: (IValueConverter)FindResource("IsEvenConverter")));
                layout.Children.Add(sideLine);

                cell.View = layout;
                return cell;
            }

            /// <summary>
            /// Adds a static caption in column 0 of the given row, using the small named font size.
            /// </summary>
            private static void AddTitleLabel(Grid layout, string text, int row, Color textColor, Thickness margin)
            {
                var label = new Label
                {
                    Text = text,
                    TextColor = textColor,
                    Margin = margin,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };
                Grid.SetRow(label, row);
                Grid.SetColumn(label, 0);
                layout.Children.Add(label);
            }

            /// <summary>
            /// Adds a label in column 1 whose text comes from the given binding; each call receives
            /// its own Binding instance, so bindings are not shared between labels.
            /// </summary>
            private static void AddValueLabel(Grid layout, Binding binding, int row, Thickness margin)
            {
                var label = new Label
                {
                    Margin = margin
                };
                Grid.SetRow(label, row);
                Grid.SetColumn(label, 1);
                label.SetBinding(Label.TextProperty, binding);
                layout.Children.Add(label);
            }

            /// <summary>
            /// Search order matters: the first VisualElement in parentValues whose Resources
            /// contains the key wins, entries that are not VisualElements are skipped, and
            /// application-level resources are consulted only after every parent.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (object parent in parentValues)
                {
                    var element = parent as VisualElement;
                    object value;
                    if (element != null && element.Resources != null && element.Resources.TryGetValue(key, out value))
                    {
                        return value;
                    }
                }

                object applicationValue;
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out applicationValue))
                {
                    return applicationValue;
                }

                // An unknown key throws instead of returning null, so the casts in
                // LoadDataTemplate never see a missing value.
                throw new KeyNotFoundException("StaticResource not found for key " + key);
            }

            /// <summary>
            /// Walks parentValues in order, skips entries that are not BindableObjects, and asks
            /// each one's attached NameScope for the name; the first non-null match is returned.
            /// </summary>
            private object FindReference(string name)
            {
                foreach (object parent in parentValues)
                {
                    var bindable = parent as BindableObject;
                    if (bindable == null)
                    {
                        continue;
                    }

                    INameScope scope = NameScope.GetNameScope(bindable);
                    object value = scope != null ? scope.FindByName(name) : null;
                    if (value != null)
                    {
                        return value;
                    }
                }

                // Reached when no parent scope knows the name, for example when LayoutRoot is
                // absent, which makes LoadDataTemplate fail before the command bindings are
                // created.
                throw new KeyNotFoundException("Can not find the object referenced by " + name);
            }
        }
    }
}
