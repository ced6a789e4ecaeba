/*
 * Computes the dashboard's figures from the store. The constructor sets IsBusy and queues Load on
 * the main thread, and Load fills the grouped totals and top-N lists, then clears IsBusy.
 */
using System.Collections.Generic;
using System.Linq;
using ErpApp.Data;
using ErpApp.Models;
using Xamarin.Forms;

namespace ErpApp.ViewModels
{
    public class DataPoint
    {
        public string Name { get; set; }
        public double Value { get; set; }
    }

    /// <summary>The dashboard's figures, computed from the store once the view has been shown.</summary>
    public class DashboardViewModel : ObservableObject
    {
        public DashboardViewModel()
        {
            Title = "Dashboard";
            // Until the queued Load runs, IsBusy is true and every list is null.
            IsBusy = true;
            // Load runs later from the main-thread queue, not inside the constructor.
            Device.BeginInvokeOnMainThread(Load);
        }

        public string Title { get => Get<string>(); set => Set(value); }
        public bool IsBusy { get => Get<bool>(); set => Set(value); }
        public List<DataPoint> SalesChannels { get => Get<List<DataPoint>>(); set => Set(value); }
        public List<DataPoint> SalesQuantities { get => Get<List<DataPoint>>(); set => Set(value); }
        public List<DataPoint> BusinessOverview { get => Get<List<DataPoint>>(); set => Set(value); }
        public List<Order> LatestOrders { get => Get<List<Order>>(); set => Set(value); }
        public List<Product> RecentProducts { get => Get<List<Product>>(); set => Set(value); }
        public List<Customer> NewCustomers { get => Get<List<Customer>>(); set => Set(value); }
        public List<Vendor> BestVendors { get => Get<List<Vendor>>(); set => Set(value); }
        public List<DataPoint> OrderStatus { get => Get<List<DataPoint>>(); set => Set(value); }

        /// <summary>
        /// Groups by name in order of first appearance and adds up the values. For example, orders
        /// of 100 online, 30 in store and 50 online give Online 150, then In store 30.
        /// </summary>
        static List<DataPoint> Sum<T>(IEnumerable<T> items, System.Func<T, string> name, System.Func<T, double> value) =>
            items.GroupBy(name).Select(group => new DataPoint { Name = group.Key, Value = group.Sum(value) }).ToList();

        void Load()
        {
            var store = DataStore.Current;
            SalesChannels = Sum(store.Orders, order => order.IsOnline ? "Online" : "In store", order => order.Ammount);
            // Each quantity is an int widened to double for the sum.
            SalesQuantities = Sum(store.Orders, order => order.ProductName, order => order.Quantity);
            BusinessOverview = new List<DataPoint>
            {
                new DataPoint { Name = "Revenue", Value = store.Orders.Sum(order => order.Ammount) },
                new DataPoint { Name = "Orders", Value = store.Orders.Count },
                new DataPoint { Name = "Products in stock", Value = store.Products.Sum(product => product.StockLevel) },
                new DataPoint { Name = "Customers", Value = store.Customers.Count },
                new DataPoint { Name = "Vendors", Value = store.Vendors.Count },
            };
            // This takes at most five orders, or fewer when the store holds fewer.
            LatestOrders = store.Orders.OrderByDescending(order => order.OrderNumber).Take(5).ToList();
            RecentProducts = store.Products.OrderByDescending(product => product.DateAdded).Take(5).ToList();
            NewCustomers = store.Customers.OrderByDescending(customer => customer.Since).Take(5).ToList();
            // Revenue only breaks ties in rating. For example, two vendors rated 5 are ordered by
            // annual revenue, and only the top three are kept.
            BestVendors = store.Vendors.OrderByDescending(vendor => vendor.Rating).ThenByDescending(vendor => vendor.AnnualRevenue).Take(3).ToList();
            // Adding 1 per order counts the orders in each status. For example, three orders with
            // the same status give that status the value 3.
            OrderStatus = Sum(store.Orders, order => order.Status, order => 1);
            // This is set last, so the busy state ends only after every list is filled.
            IsBusy = false;
        }
    }
}
