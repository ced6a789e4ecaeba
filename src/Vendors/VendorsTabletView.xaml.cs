/*
 * Builds the row template for the supplier list, where each row gets a centred horizontal pair of
 * icon buttons. Their commands come from LayoutRoot's view model and their parameter is the row's
 * own item; icon text and font are looked up through FindResource.
 */
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace ErpApp.Pages.Vendors
{
	public partial class VendorsTabletView : ContentView
	{
		public VendorsTabletView ()
		{
			InitializeComponent ();
			vendorsGrid.Columns.Add (new DataGridTemplateColumn { HeaderText = "Actions", CellContentTemplate = CreateVendorActionsTemplate () });
		}

		DataTemplate CreateVendorActionsTemplate ()
		{
			// The factory runs for each row the list creates, so no row shares buttons with
			// another.
			return new DataTemplate (() => {
				var actions = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center
				};

				var deleteButton = new Button {
					Text = (string)FindResource ("icon-cancel-3"),
					FontFamily = (string)FindResource ("IconsFont"),
					Margin = new Thickness (0, 0, 30, 0)
				};
				// The row's BindingContext is its supplier, so the screen's command is reached
				// through LayoutRoot instead.
				deleteButton.SetBinding (Button.CommandProperty, new Binding ("BindingContext.DeleteVendorCommand", source: LayoutRoot));
				// The path "." passes the row's supplier itself as the parameter.
				deleteButton.SetBinding (Button.CommandParameterProperty, new Binding ("."));
				actions.Children.Add (deleteButton);

				var editButton = new Button {
					Text = (string)FindResource ("icon-pencil"),
					FontFamily = (string)FindResource ("IconsFont")
				};
				editButton.SetBinding (Button.CommandProperty, new Binding ("BindingContext.EditVendorCommand", source: LayoutRoot));
				editButton.SetBinding (Button.CommandParameterProperty, new Binding ("."));
				actions.Children.Add (editButton);

				return actions;
			});
		}

		object FindResource (string key)
		{
			if (Resources != null && Resources.TryGetValue (key, out var value))
				return value;
			// The view's own resources win; if the application dictionary lacks the key too, its
			// indexer throws.
			return Application.Current.Resources[key];
		}
	}
}
