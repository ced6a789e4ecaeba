/*
 * Defines the data records that the store keeps in lists and that view models edit through copies.
 * Each property keeps its value in the ObservableObject dictionary under its own name and raises
 * PropertyChanged when it changes. A property never set reads as its type's default: 0, null or
 * DateTime.MinValue.
 */
using System;
using Xamarin.Forms;

namespace ErpApp.Models
{
    /// <summary>
    /// VendorEditViewModel uses this to choose between building a new vendor and copying an
    /// existing one.
    /// </summary>
    public enum PresentationMode { Create, Edit }

    public class Product : ObservableObject
    {
        /// <summary>
        /// This is a shared, static list of choices; nothing here checks that Location holds one of
        /// them.
        /// </summary>
        public static readonly string[] AvailableLocations = { "Warehouse A", "Warehouse B", "Warehouse C", "Store" };

        public int ProductNumber { get => Get<int>(); set => Set(value); }
        public string Name { get => Get<string>(); set => Set(value); }
        public double Price { get => Get<double>(); set => Set(value); }
        public DateTime DateAdded { get => Get<DateTime>(); set => Set(value); }
        public string ImageURL { get => Get<string>(); set => Set(value); }
        public double Weight { get => Get<double>(); set => Set(value); }
        public string Location { get => Get<string>(); set => Set(value); }
        public int StockLevel { get => Get<int>(); set => Set(value); }
        /// <summary>
        /// In the seed JSON this value is a colour string, which DataStore's converter turns into a
        /// brush.
        /// </summary>
        public Brush Brush { get => Get<Brush>(); set => Set(value); }
        /// <summary>
        /// DataStore overwrites this with the product's position whenever its Products list
        /// changes. A copy made with Copy keeps the value it had when it was copied.
        /// </summary>
        public int Index { get => Get<int>(); set => Set(value); }
    }

    public class Vendor : ObservableObject
    {
        public static readonly int MaxRating = 5;
        public static readonly string[] AvailableOrderFrequencies = { "Weekly", "Monthly", "Quarterly", "Yearly" };

        public int VendorNumber { get => Get<int>(); set => Set(value); }
        public string Name { get => Get<string>(); set => Set(value); }
        public string ImageURL { get => Get<string>(); set => Set(value); }
        public double Rating { get => Get<double>(); set => Set(value); }
        public double AnnualRevenue { get => Get<double>(); set => Set(value); }
        public string OrderFrequency { get => Get<string>(); set => Set(value); }
        public DateTime LastOrderDate { get => Get<DateTime>(); set => Set(value); }
        public string Phone { get => Get<string>(); set => Set(value); }

        /// <summary>
        /// Returning the name lets a vendor appear as text wherever it is shown without a template.
        /// </summary>
        public override string ToString() => Name;
    }

    public class Customer : ObservableObject
    {
        public int CustomerNumber { get => Get<int>(); set => Set(value); }
        public string Name { get => Get<string>(); set => Set(value); }
        public string Email { get => Get<string>(); set => Set(value); }
        public string Phone { get => Get<string>(); set => Set(value); }
        public DateTime Since { get => Get<DateTime>(); set => Set(value); }

        public override string ToString() => Name;
    }

    public class Order : ObservableObject
    {
        public int OrderNumber { get => Get<int>(); set => Set(value); }
        public string CustomerName { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// The dashboard adds these up for its revenue figures.
        /// </summary>
        public double Ammount { get => Get<double>(); set => Set(value); }
        public string ProductName { get => Get<string>(); set => Set(value); }
        public int Quantity { get => Get<int>(); set => Set(value); }
        public DateTime DueDate { get => Get<DateTime>(); set => Set(value); }
        public bool IsOnline { get => Get<bool>(); set => Set(value); }
        public string Status { get => Get<string>(); set => Set(value); }

        /// <summary>
        /// For example, order 12 for customer X of product Y gives "#12 X, Y". A null name leaves
        /// an empty gap.
        /// </summary>
        public override string ToString() => $"#{OrderNumber} {CustomerName}, {ProductName}";
    }
}
