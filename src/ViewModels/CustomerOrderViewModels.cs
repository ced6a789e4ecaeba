/*
 * View models for the customer and order screens. The list view model opens a detail view model
 * for the tapped item through Navigator, and each detail view model can delete its item from the
 * store and then go back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ErpApp.Data;
using ErpApp.Models;
using Xamarin.Forms;

namespace ErpApp.ViewModels
{
    /// <summary>A titled list of the store's items; opening one shows its detail.</summary>
    public class ListViewModel<T> : ObservableObject
    {
        public ListViewModel(string title, ObservableCollection<T> items, Func<T, object> detail)
        {
            Title = title;
            Items = items;
            // The command parameter is the tapped item. The detail factory, supplied by App, turns
            // it into a detail view model, for example a CustomerDetailViewModel for a customer.
            OpenCommand = new Command<T>(item => Navigator.Show(detail(item)));
        }

        public string Title { get; }
        public ObservableCollection<T> Items { get; }
        public ICommand OpenCommand { get; }
    }

    public class CustomerDetailViewModel : ObservableObject
    {
        public CustomerDetailViewModel(Customer customer)
        {
            Customer = customer;
            // Orders are matched by customer name once, when the detail is built. The list does
            // not follow later changes to the store.
            Orders = DataStore.Current.Orders.Where(order => order.CustomerName == customer.Name).ToList();
            DeleteCommand = new Command(() =>
            {
                // Items in the list view model is the store's own collection, so the list page
                // shows the removal when the app goes back to it.
                DataStore.Current.Delete(Customer);
                Navigator.GoBack();
            });
        }

        public Customer Customer { get; }
        /// <summary>
        /// This is computed on each read and raises no change notification.
        /// </summary>
        public string Title => Customer.Name;
        public List<Order> Orders { get; }
        public ICommand DeleteCommand { get; }
    }

    public class OrderDetailViewModel : ObservableObject
    {
        public OrderDetailViewModel(Order order)
        {
            Order = order;
            DeleteCommand = new Command(() =>
            {
                DataStore.Current.Delete(Order);
                Navigator.GoBack();
            });
        }

        public Order Order { get; }
        public string Title => "Order " + Order.OrderNumber;
        public ICommand DeleteCommand { get; }
    }
}
