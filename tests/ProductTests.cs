/*
 * Tests the product list, its delete action and its editor through AppDriver. Each test starts
 * logged in and opens Products. A row carries the edit glyph <E813> and the delete glyph <E809> as
 * tappable controls. The edit tests change a draft and then check whether Save or Cancel reaches
 * the list.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ErpApp.Tests
{
    public class ProductTests
    {
        /// <summary>
        /// Regex.Escape makes text match literally, so "|" and "$" in a pattern such as "Product ID
        /// |" are not read as regex operators.
        /// </summary>
        static int Count(string screen, string text) => Regex.Matches(screen, Regex.Escape(text)).Count;

        [Fact]
        public void ListShowsProductsInGridAndItemTemplate()
        {
            // On the tablet idiom each product shows both as a grid row and as an item template,
            // and the next two patterns check each form.
            var screen = new AppDriver(Xamarin.Forms.TargetIdiom.Tablet).Tap("Products");
            Assert.Matches(@"\[\d+ 101\] \| Oak Chair \| \$49\.50 \| Warehouse A \| 40 \| \[\d+ <E813>\] \| \[\d+ <E809>\]", screen);
            Assert.Matches(@"Oak Chair \| \[\d+ <E813>\] \| \[\d+ <E809>\]", screen);
            Assert.Contains("Weight | 12.5 lb", screen);
            Assert.Contains("Color | ●#FF2196F3", screen);
            // Four products give four "Product ID |" fields.
            Assert.Equal(4, Count(screen, "Product ID |"));
        }

        [Fact]
        public void HeaderTapKeepsTheIncomingOrder()
        {
            var driver = new AppDriver();
            driver.Tap("Products");
            var screen = driver.Tap("Name");
            // Tapping the Name header does not re-sort the list, so Oak Chair stays ahead of
            // Bookshelf.
            Assert.True(screen.IndexOf("Oak Chair") < screen.IndexOf("Bookshelf"));
        }

        [Fact]
        public void DeleteRemovesTheProduct()
        {
            var driver = new AppDriver();
            driver.Tap("Products");
            var screen = driver.Tap("<E809>");
            Assert.DoesNotContain("Oak Chair", screen);
            Assert.Equal(3, Count(screen, "Product ID |"));
            // After the first product is removed, the remaining Index values run from zero again
            // with no gap.
            Assert.Equal(new[] { 0, 1, 2 }, ErpApp.Data.DataStore.Current.Products.Select(product => product.Index));
        }

        [Fact]
        public void EditWithColourSavesTheDraft()
        {
            var driver = new AppDriver();
            driver.Tap("Products");
            var edit = driver.Tap("<E813>");
            Assert.Contains("== Edit Oak Chair ==", edit);
            // The editor marks the product's current colour as selected.
            Assert.Contains("●#FF2196F3 (selected)]", edit);
            driver.Set("entry: Oak Chair", "Oak Stool");
            driver.Set("entry: $49.50", "55");
            driver.Set("pick: Warehouse A", "Store");
            // Colour swatches are tapped by their ● and ARGB text, and choosing one clears the
            // previous selection.
            edit = driver.Tap("●#FFF33D4C");
            Assert.Contains("●#FFF33D4C (selected)]", edit);
            Assert.DoesNotContain("●#FF2196F3 (selected)]", edit);

            var list = driver.Tap("Save");
            // The typed "55" renders as $55.00, and the picked location replaces Warehouse A.
            Assert.Matches(@"\[\d+ 101\] \| Oak Stool \| \$55\.00 \| Store \|", list);
            Assert.Contains("Color | ●#FFF33D4C", list);
        }

        [Fact]
        public void CancelLeavesTheProductUnchanged()
        {
            var driver = new AppDriver();
            driver.Tap("Products");
            driver.Tap("<E813>");
            driver.Set("entry: Oak Chair", "Oak Stool");
            driver.Tap("●#FFF33D4C");
            // Cancel throws away both the name change and the colour change made in the draft.
            var list = driver.Tap("Cancel");
            Assert.Matches(@"\[\d+ 101\] \| Oak Chair \| \$49\.50", list);
            Assert.DoesNotContain("Oak Stool", list);
            Assert.Contains("Color | ●#FF2196F3", list);
        }
    }
}
