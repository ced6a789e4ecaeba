/*
 * Tests the log-in page, the main menu and the dashboard. The rendering tests check titles, totals
 * and list order on screen. The last test adds an order to DataStore.Current and checks the
 * figures computed by a fresh DashboardViewModel.
 */
using System.Linq;
using ErpApp.Data;
using ErpApp.Models;
using ErpApp.ViewModels;
using Xunit;

namespace ErpApp.Tests
{
    public class StartAndDashboardTests
    {
        [Fact]
        public void LogInOpensTheMainNavigation()
        {
            var driver = new AppDriver(logIn: false);
            var login = driver.Show();
            // Before log-in the page numbers its controls, with the user-name entry first and Log
            // in third.
            Assert.Contains("[1 entry: User name]", login);
            Assert.Contains("[3 Log in]", login);

            var menu = driver.Tap("Log in");
            // Carriage returns are removed so that the menu-order check holds for either line
            // ending.
            Assert.Contains("[1 Dashboard]\n[2 Products]\n[3 Vendors]\n[4 Customers]\n[5 Orders]", menu.Replace("\r", ""));
        }

        [Fact]
        public void DashboardShowsEightCardsComputedFromTheStore()
        {
            var driver = new AppDriver();
            var screen = driver.Tap("Dashboard");
            foreach (var title in new[] { "Sales Channels", "Sales Quantities", "Business Overview", "Latest Orders", "Recently Added Products", "New Customers", "Best Vendors", "Order Status" })
                Assert.Contains(title, screen);
            // Online orders: 99 + 74.97 of 560.97.
            Assert.Contains("31%", screen);
            Assert.Contains("■ Online", screen);
            Assert.Contains("Revenue] | 560.97", screen);
            // The pattern checks that order 1004 is the first item below the Latest Orders
            // heading.
            Assert.Matches(@"Latest Orders\s+.*\n\s+\[\d+ 1004\]", screen.Replace("\r", ""));
            Assert.Matches(@"Best Vendors\s+.*\n\s+\[\d+ Clear Glass Co\]", screen.Replace("\r", ""));
            Assert.Contains("■ Pending", screen);
        }

        [Fact]
        public void DashboardIsBusyUntilLoadedAndFollowsTheStore()
        {
            new AppDriver();
            // The order is added before the view model is built, so every figure below has to
            // include it.
            DataStore.Current.Orders.Add(new Order { OrderNumber = 2000, CustomerName = "Dan", ProductName = "Oak Chair", Ammount = 1000, Quantity = 5, Status = "Returned", IsOnline = true });
            var dashboard = new DashboardViewModel();
            // The view model stays busy until Headless.Platform.Pump runs its loading.
            Assert.True(dashboard.IsBusy);
            Headless.Platform.Pump();
            Assert.False(dashboard.IsBusy);
            // The seed's online 173.97 plus the new 1000 gives 1173.97, compared to two decimals.
            Assert.Equal(1173.97, dashboard.SalesChannels.Single(point => point.Name == "Online").Value, 2);
            // Seeded Oak Chair quantity 2 plus the added 5 gives 7.
            Assert.Equal(7, dashboard.SalesQuantities.Single(point => point.Name == "Oak Chair").Value);
            Assert.Equal(2000, dashboard.LatestOrders.First().OrderNumber);
            Assert.Equal(2, dashboard.OrderStatus.Single(point => point.Name == "Pending").Value);
            Assert.Equal(1, dashboard.OrderStatus.Single(point => point.Name == "Returned").Value);
            // Five orders, including the added one, means the store held four before it.
            Assert.Equal(5, dashboard.BusinessOverview.Single(point => point.Name == "Orders").Value);
        }
    }
}
