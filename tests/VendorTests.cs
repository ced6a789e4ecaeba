/*
 * Tests the vendor list, detail popup and editor on phone and tablet. Each test goes through
 * Vendors, which starts a logged-in driver and opens the vendor list. The tests check that row
 * glyphs, the Actions popup, Save and Cancel change the list or the detail screen as expected.
 */
using Xamarin.Forms;
using Xunit;

namespace ErpApp.Tests
{
    public class VendorTests
    {
        static AppDriver Vendors(TargetIdiom idiom = TargetIdiom.Phone)
        {
            var driver = new AppDriver(idiom);
            driver.Tap("Vendors");
            return driver;
        }

        [Fact]
        public void RowActionsCarryTheRightGlyphsAndCommands()
        {
            var driver = Vendors();
            // Vendor rows put the delete glyph <E809> before the edit glyph <E813>.
            Assert.Matches(@"\[\d+ Timber Works\] \| 1 \| 4 \| \$250,000\.00 \| 555-0101 \| \[\d+ <E809>\] \| \[\d+ <E813>\]", driver.Show());

            Assert.Contains("== Edit Timber Works ==", driver.Tap("<E813>"));
            // Back from the editor returns to the list and leaves the vendor in place.
            var list = driver.Tap("Back");
            Assert.Contains("Timber Works", list);

            list = driver.Tap("<E809>");
            Assert.DoesNotContain("Timber Works", list);
            Assert.Contains("Clear Glass Co", list);
        }

        [Fact]
        public void DetailPopupEditsAndDeletes()
        {
            var driver = Vendors();
            var detail = driver.Tap("Timber Works");
            Assert.Contains("== Timber Works ==", detail);
            Assert.Contains("Annual Revenue | $250,000.00", detail);
            // Delete is hidden on the detail screen until the Actions popup opens.
            Assert.DoesNotContain("Delete", detail);

            detail = driver.Tap("Actions");
            Assert.Contains("<E813> Edit]", detail);
            // Tapping outside closes the popup again.
            driver.Tap("outside");
            Assert.DoesNotContain("Delete", driver.Show());

            driver.Tap("Actions");
            var edit = driver.Tap("Edit");
            Assert.Contains("== Edit Timber Works ==", edit);
            driver.Set("entry: 555-0101", "555-9999");
            Assert.Contains("Phone | 555-9999", driver.Tap("Save"));

            // Delete is tapped straight after Save, without opening Actions again.
            var list = driver.Tap("Delete");
            Assert.Contains("== Vendors ==", list);
            Assert.DoesNotContain("Timber Works", list);
        }

        [Fact]
        public void AddOnPhoneAppearsInTheList()
        {
            var driver = Vendors();
            var edit = driver.Tap("Add Vendor");
            Assert.Contains("== New Vendor ==", edit);
            // On the phone, Save and Cancel are controls 2 and 3, and a new vendor has no Vendor
            // ID field.
            Assert.Contains("[2 Save] [3 Cancel]", edit);
            Assert.DoesNotContain("Vendor ID", edit);
            // The blank entry and picker are addressed by their empty labels.
            driver.Set("entry: ", "Acme");
            driver.Tap("☆");
            driver.Set("pick: ", "Weekly");
            var list = driver.Tap("Save");
            // No revenue was entered, so the new row shows $0.00.
            Assert.Matches(@"\[\d+ Acme\] \| 4 \| 1 \| \$0\.00", list);
        }

        [Fact]
        public void EditOnTabletSavesAndCancelDiscards()
        {
            var driver = Vendors(TargetIdiom.Tablet);
            driver.Tap("<E813>");
            var edit = driver.Set("entry: Timber Works", "Timber Ltd");
            // On the tablet the editor title shares one row with Save and Cancel.
            Assert.Matches(@"Edit Timber Works \| \[\d+ Save\] \| \[\d+ Cancel\]", edit);
            // Cancel throws away the typed name.
            Assert.Contains("Timber Works", driver.Tap("Cancel"));

            driver.Tap("<E813>");
            driver.Set("entry: Timber Works", "Timber Ltd");
            driver.Set("entry: $250,000.00", "300000");
            var list = driver.Tap("Save");
            // The typed 300000 renders with grouping as $300,000.00.
            Assert.Matches(@"\[\d+ Timber Ltd\] \| 1 \| 4 \| \$300,000\.00", list);
        }
    }
}
