// Stand-in for the Telerik data grid that no package registry serves: a header row and one row
// per item of ItemsSource, laid out in a plain Xamarin.Forms Grid from the grid's columns.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataGrid
{
    public abstract class DataGridColumn : BindableObject
    {
        public string HeaderText { get; set; }
        public Style HeaderStyle { get; set; }

        internal abstract View CreateCell();
        internal virtual object SortKey(object item) => null;
    }

    /// <summary>Shows the item's PropertyName value formatted with CellContentFormat.</summary>
    public class DataGridTextColumn : DataGridColumn
    {
        public string PropertyName { get; set; }
        public string CellContentFormat { get; set; }

        internal override View CreateCell()
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, new Binding(PropertyName, stringFormat: CellContentFormat));
            return label;
        }

        internal override object SortKey(object item) => item?.GetType().GetProperty(PropertyName)?.GetValue(item);
    }

    public class DataGridDateColumn : DataGridTextColumn
    {
    }

    public class DataGridTemplateColumn : DataGridColumn
    {
        public DataTemplate CellContentTemplate { get; set; }

        internal override View CreateCell() => (View)CellContentTemplate.CreateContent();
    }

    public class ColumnDataOperationsChangingEventArgs : EventArgs
    {
        public DataGridColumn Column { get; internal set; }
        internal bool SortingCleared { get; private set; }

        public void ClearSorting() => SortingCleared = true;
    }

    /// <summary>
    /// Rows follow ItemsSource and its collection changes. RowDataTemplate adds a last cell to each
    /// row; tapping a row's first cell selects its item; tapping a header sorts by that column
    /// unless a ColumnDataOperationsChanging handler clears sorting.
    /// </summary>
    public class RadDataGrid : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = Telerik.XamarinForms.Primitives.ItemsSource.Create<RadDataGrid>(grid => grid.Build());
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(RadDataGrid), null, BindingMode.TwoWay);
        public static readonly BindableProperty RowDataTemplateProperty = BindableProperty.Create(nameof(RowDataTemplate), typeof(DataTemplate), typeof(RadDataGrid), null, propertyChanged: (b, o, n) => ((RadDataGrid)b).Build());

        DataGridColumn sortColumn;

        public RadDataGrid()
        {
            Columns.CollectionChanged += (s, e) => Build();
        }

        public event EventHandler<ColumnDataOperationsChangingEventArgs> ColumnDataOperationsChanging;

        public ObservableCollection<DataGridColumn> Columns { get; } = new ObservableCollection<DataGridColumn>();
        /// <summary>
        /// Never read here, so columns come only from Columns, while in Telerik's grid true
        /// generates columns from the item properties.
        /// </summary>
        public bool AutoGenerateColumns { get; set; }
        /// <summary>
        /// Never read here, so rows are not grouped as Telerik's grid groups them.
        /// </summary>
        public DataTemplate GroupHeaderTemplate { get; set; }
        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public DataTemplate RowDataTemplate { get => (DataTemplate)GetValue(RowDataTemplateProperty); set => SetValue(RowDataTemplateProperty, value); }

        void OnHeaderTapped(DataGridColumn column)
        {
            var args = new ColumnDataOperationsChangingEventArgs { Column = column };
            ColumnDataOperationsChanging?.Invoke(this, args);
            sortColumn = args.SortingCleared ? null : column;
            Build();
        }

        void Build()
        {
            var grid = new Grid();
            var items = ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>();
            if (sortColumn != null)
                items = items.OrderBy(sortColumn.SortKey);
            for (var column = 0; column < Columns.Count; column++)
            {
                var dataColumn = Columns[column];
                var header = new Label { Text = dataColumn.HeaderText, Style = dataColumn.HeaderStyle };
                header.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => OnHeaderTapped(dataColumn)) });
                grid.Children.Add(header, column, 0);
            }
            var row = 1;
            foreach (var item in items)
            {
                for (var column = 0; column < Columns.Count; column++)
                    AddCell(grid, Columns[column].CreateCell(), item, column, row);
                if (RowDataTemplate != null)
                    AddCell(grid, (View)RowDataTemplate.CreateContent(), item, Columns.Count, row);
                row++;
            }
            Content = grid;
        }

        void AddCell(Grid grid, View cell, object item, int column, int row)
        {
            cell.BindingContext = item;
            // Only a row's first cell selects here, while in Telerik's grid a tap anywhere in the
            // row selects it.
            if (column == 0)
                cell.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => SelectedItem = item) });
            grid.Children.Add(cell, column, row);
        }
    }
}
