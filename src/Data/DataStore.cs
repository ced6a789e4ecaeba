/*
 * Holds the app's four lists in memory, filled once from a JSON resource embedded in the assembly.
 * Add and Delete use reflection to find the list that matches an item's runtime type, while Update
 * copies a draft's values into the existing item. Nothing here writes the data back out.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ErpApp.Models;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace ErpApp.Data
{
    /// <summary>The app's data, in memory, seeded from the seed.json file shipped with the app.</summary>
    public class DataStore
    {
        public DataStore()
        {
            // A product's Index is its place in the list.
            Products.CollectionChanged += (s, e) =>
            {
                for (var index = 0; index < Products.Count; index++)
                    Products[index].Index = index;
            };
        }

        /// <summary>
        /// View models read this static instance, so it must be set before any of them is built, as
        /// App does.
        /// </summary>
        public static DataStore Current { get; set; }

        public ObservableCollection<Product> Products { get; } = new ObservableCollection<Product>();
        public ObservableCollection<Vendor> Vendors { get; } = new ObservableCollection<Vendor>();
        public ObservableCollection<Customer> Customers { get; } = new ObservableCollection<Customer>();
        public ObservableCollection<Order> Orders { get; } = new ObservableCollection<Order>();

        public static DataStore Load()
        {
            // GetManifestResourceStream returns null when no resource has this name, and the
            // StreamReader constructor then throws ArgumentNullException. The converter is passed
            // so that colour strings in the JSON become Brush values.
            using (var reader = new StreamReader(typeof(DataStore).Assembly.GetManifestResourceStream("ErpApp.Data.seed.json")))
                return JsonConvert.DeserializeObject<DataStore>(reader.ReadToEnd(), new BrushConverter());
        }

        /// <summary>
        /// Finds the single public property whose type is ObservableCollection of the item's exact
        /// runtime type; for example, a Vendor maps to Vendors. A type with no matching list, such
        /// as a subclass, makes Single throw InvalidOperationException.
        /// </summary>
        IList ListOf(object item) => (IList)GetType().GetProperties().Single(property => property.PropertyType == typeof(ObservableCollection<>).MakeGenericType(item.GetType())).GetValue(this);

        public void Add(ObservableObject item) => ListOf(item).Add(item);

        /// <summary>
        /// The item keeps its place in its list, and bindings to it see each changed property.
        /// </summary>
        public void Update(ObservableObject item, ObservableObject draft) => item.CopyFrom(draft);

        /// <summary>
        /// Removing an item that is not in the list does nothing.
        /// </summary>
        public void Delete(ObservableObject item) => ListOf(item).Remove(item);

        /// <summary>Reads and writes a solid brush as its colour, e.g. "#2196F3".</summary>
        class BrushConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) => objectType == typeof(Brush);

            /// <summary>
            /// Only string values can be read this way. For example, "#4CAF50" becomes a solid
            /// green brush.
            /// </summary>
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) => new SolidColorBrush(Color.FromHex((string)reader.Value));

            /// <summary>
            /// Any brush other than a SolidColorBrush fails the cast. ToHex writes the alpha first,
            /// as in "#FF2196F3", which FromHex reads back as the same colour.
            /// </summary>
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => writer.WriteValue(((SolidColorBrush)value).Color.ToHex());
        }
    }
}
