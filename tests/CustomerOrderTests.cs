/*
 * Tests the customer and order screens end to end. Each test starts a fresh logged-in AppDriver,
 * moves through the app by tapping visible text, and checks the text rendering, sometimes also
 * checking DataStore.Current. Controls render as "[id text]", so the regexes use \d+ for ids. A
 * checkbox renders as "[id x]" when ticked and "[id  ]" when not.
 */
using System.Linq;
using ErpApp.Data;
using System.Text.RegularExpressions;
using Xunit;

namespace ErpApp.Tests
{
    public class CustomerOrderTests
    {
        [Fact]
        public void CustomerDetailShowsOrdersAndTogglesOnline()
        {
            var driver = new AppDriver();
            driver.Tap("Customers");
            var detail = driver.Tap("Bob Green");
            Assert.Contains("== Bob Green ==", detail);
            Assert.Contains("Email | bob@example.com", detail);
            // Order 1002 belongs to Bob and starts offline, while Oak Chair is not one of his
            // orders.
            Assert.Matches(@"\[\d+ 1002\] \| Glass Table \| \$189\.00 \| \[\d+  \]", detail);
            Assert.DoesNotContain("Oak Chair", detail);

            // The checkbox has no text of its own to tap by, so its id is taken from the unticked
            // box after $189.00 and tapped directly.
            driver.Screen.Tap(int.Parse(Regex.Match(detail, @"\$189\.00 \| \[(\d+)  \]").Groups[1].Value));
            detail = driver.Show();
            Assert.Matches(@"\[\d+ 1002\] \| Glass Table \| \$189\.00 \| \[\d+ x\]", detail);
            // The tick reaches the stored order as well as the screen.
            Assert.True(DataStore.Current.Orders.Single(order => order.OrderNumber == 1002).IsOnline);
        }

        [Fact]
        public void CustomerPopupDeletes()
        {
            var driver = new AppDriver();
            driver.Tap("Customers");
            driver.Tap("Bob Green");
            driver.Tap("Actions");
            var list = driver.Tap("Delete");
            Assert.Contains("== Customers ==", list);
            Assert.DoesNotContain("Bob Green", list);
        }

        [Fact]
        public void OrderDetailReplacesTheListAndItsPopupDeletes()
        {
            var driver = new AppDriver();
            driver.Tap("Orders");
            var detail = driver.Tap("#1002");
            Assert.Contains("== Order 1002 ==", detail);
            Assert.Contains("Amount | $189.00", detail);
            Assert.Contains("Due Date | 30.12.2026", detail);
            Assert.Contains("Online | ( )", detail);

            driver.Tap("Actions");
            var menu = driver.Tap("Delete");
            // Deleting from an order's popup returns to the main menu, not to the order list.
            Assert.Contains("== ErpApp ==", menu);
            Assert.DoesNotContain("#1002", driver.Tap("Orders"));
        }
    }
}
