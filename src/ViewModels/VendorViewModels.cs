/*
 * View models for the vendor screens: the list, the detail and the editor. Selecting or editing a
 * vendor builds the next view model and passes it to Navigator. The editor works on a draft, and
 * Commit adds the draft to the store or copies it onto the original.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ErpApp.Data;
using ErpApp.Models;
using Xamarin.Forms;
using PresentationMode = ErpApp.Models.PresentationMode;

namespace ErpApp.ViewModels
{
    public class VendorsViewModel : ObservableObject
    {
        public VendorsViewModel()
        {
            Title = "Vendors";
            Vendors = DataStore.Current.Vendors;
            EditVendorCommand = new Command<Vendor>(vendor => Navigator.Show(new VendorEditViewModel(vendor, PresentationMode.Edit)));
            // Deletes from the store directly, with no confirmation.
            DeleteVendorCommand = new Command<Vendor>(DataStore.Current.Delete);
            // Create mode has no original vendor, so null is passed.
            AddVendorCommand = new Command(() => Navigator.Show(new VendorEditViewModel(null, PresentationMode.Create)));
        }

        public string Title { get; }
        public ObservableCollection<Vendor> Vendors { get; }
        public ICommand EditVendorCommand { get; }
        public ICommand DeleteVendorCommand { get; }
        public ICommand AddVendorCommand { get; }

        /// <summary>Choosing a vendor opens its detail; the choice is not kept.</summary>
        public Vendor SelectedVendor
        {
            // The getter always returns null, so any bound selection is cleared.
            get => null;
            set
            {
                // A null value, such as the one that clearing the selection may send back, opens
                // nothing.
                if (value != null)
                    Navigator.Show(new VendorDetailViewModel(value));
                // Notifying makes the bound list read null back. Tapping the same vendor again is
                // then a new selection and opens its detail again.
                OnPropertyChanged();
            }
        }
    }

    public class VendorDetailViewModel : ObservableObject
    {
        public VendorDetailViewModel(Vendor vendor)
        {
            Vendor = vendor;
            // The editor gets this same vendor, so after a commit the detail's bound vendor
            // properties show the new values.
            BeginEditCommand = new Command(() => Navigator.Show(new VendorEditViewModel(Vendor, PresentationMode.Edit)));
            DeleteCommand = new Command(() =>
            {
                DataStore.Current.Delete(Vendor);
                Navigator.GoBack();
            });
        }

        public Vendor Vendor { get; }
        public string Title => Vendor.Name;
        public ICommand BeginEditCommand { get; }
        public ICommand DeleteCommand { get; }
    }

    /// <summary>Edits a copy of the vendor, or a new vendor in Create mode; Commit saves it to the store.</summary>
    public class VendorEditViewModel : ObservableObject
    {
        public VendorEditViewModel(Vendor vendor, PresentationMode mode)
        {
            Mode = mode;
            var vendors = DataStore.Current.Vendors;
            // A new vendor's number is one more than the highest existing number. For example,
            // numbers 3 and 7 give 8, and an empty list gives 0 + 1 = 1. Edit mode needs a
            // non-null vendor.
            DraftVendor = mode == PresentationMode.Create
                ? new Vendor { VendorNumber = vendors.Select(other => other.VendorNumber).DefaultIfEmpty().Max() + 1, LastOrderDate = System.DateTime.Today }
                : vendor.Copy<Vendor>();
            Title = mode == PresentationMode.Create ? "New Vendor" : "Edit " + vendor.Name;
            CommitCommand = new Command(() =>
            {
                // The mode and the original vendor are the ones captured when the editor was
                // built.
                if (mode == PresentationMode.Create)
                    DataStore.Current.Add(DraftVendor);
                else
                    DataStore.Current.Update(vendor, DraftVendor);
                // Going back pops the editor page, whether the vendor was added or updated.
                Navigator.GoBack();
            });
            CancelCommand = new Command(() => Navigator.GoBack());
        }

        public PresentationMode Mode { get; }
        public string Title { get; }
        public Vendor DraftVendor { get; }
        public ICommand CommitCommand { get; }
        public ICommand CancelCommand { get; }
    }
}
