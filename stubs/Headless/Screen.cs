// Stand-in for the renderer: prints the current page's element tree as text (grid rows and
// horizontal stacks on one line, joined by " | ") and numbers what a user can act on, so that
// Tap and Set can drive it by number or by its text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace Headless
{
    public class Screen
    {
        readonly List<(string Text, Action Tap, Action<string> Set)> targets = new List<(string, Action, Action<string>)>();

        public string Show(Page page)
        {
            Platform.Pump();
            targets.Clear();
            var lines = new List<string>();
            if (page is NavigationPage navigation)
            {
                if (navigation.Navigation.NavigationStack.Count > 1)
                    lines.Add(Target("Back", () => navigation.PopAsync()));
                page = navigation.CurrentPage;
            }
            lines.Add("== " + page.Title + " ==");
            var toolbar = page.ToolbarItems.Select(item => Target(item.Text, () => ((IMenuItemController)item).Activate())).ToList();
            if (toolbar.Count > 0)
                lines.Add(string.Join(" ", toolbar));
            if (page is ContentPage content && content.Content != null)
                lines.AddRange(Render(content.Content));
            return string.Join(Environment.NewLine, lines) + Environment.NewLine;
        }

        /// <summary>Acts on target n: clicks, taps, toggles or goes back.</summary>
        public void Tap(int n)
        {
            targets[n - 1].Tap();
            Platform.Pump();
        }

        public void Tap(string text) => Tap(Find(text));

        /// <summary>Types a value into an entry or picks it in a picker.</summary>
        public void Set(int n, string value)
        {
            targets[n - 1].Set(value);
            Platform.Pump();
        }

        public void Set(string text, string value) => Set(Find(text), value);

        int Find(string text)
        {
            var index = targets.FindIndex(target => target.Text.Contains(text));
            if (index < 0)
                throw new ArgumentException("Nothing on the screen reads " + text);
            return index + 1;
        }

        string Target(string text, Action tap, Action<string> set = null)
        {
            targets.Add((text, tap, set ?? (value => throw new InvalidOperationException(text + " takes no value"))));
            return "[" + targets.Count + " " + text + "]";
        }

        static string Glyphs(string text) => new string((text ?? "").SelectMany(c => c >= '\uE000' && c <= '\uF8FF' ? $"<{(int)c:X4}>" : c.ToString()).ToArray());

        List<string> Render(View view)
        {
            var lines = new List<string>();
            if (view == null || !view.IsVisible)
                return lines;
            var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            string Tappable(string text) => tap == null ? text : Target(text, () => tap.SendTapped(view));
            switch (view)
            {
                case Label label:
                    lines.Add(Tappable(Glyphs(label.FormattedText?.ToString() ?? label.Text)));
                    break;
                case Button button:
                    lines.Add(Target(Glyphs(button.Text), () => ((IButtonController)button).SendClicked()));
                    break;
                case Entry entry:
                    lines.Add(Target("entry: " + (entry.Text ?? entry.Placeholder), () => entry.Focus(), value => entry.Text = value));
                    break;
                case Picker picker:
                    // Tapping a picker does nothing here, where a device opens its list. Set picks
                    // by the item's ToString, and a value that matches none gives index -1, which
                    // clears the selection.
                    lines.Add(Target("pick: " + picker.SelectedItem, () => { }, value =>
                    {
                        var items = picker.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
                        picker.SelectedIndex = items.FindIndex(item => item.ToString() == value);
                    }));
                    break;
                case CheckBox box:
                    var mark = box.IsChecked ? "x" : " ";
                    lines.Add(box.IsEnabled ? Target(mark, () => box.IsChecked = !box.IsChecked) : "(" + mark + ")");
                    break;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                        lines.Add("(busy)");
                    break;
                case Path path:
                    lines.Add(Tappable("●" + ((path.Fill as SolidColorBrush)?.Color.ToHex() ?? "") + (path.StrokeThickness > 0 && path.Stroke != null ? " (selected)" : "")));
                    break;
                case BoxView box:
                    if (tap != null)
                        lines.Add(Tappable("outside"));
                    break;
                // Images print nothing here, so an image, even a tappable one, never becomes a
                // target.
                case Image image:
                    break;
                case ScrollView scroll:
                    lines.AddRange(Render(scroll.Content));
                    break;
                case ContentView content:
                    lines.AddRange(Render(content.Content));
                    break;
                case Grid grid:
                    foreach (var row in grid.Children.Where(child => child.IsVisible).GroupBy(Grid.GetRow).OrderBy(row => row.Key))
                        lines.AddRange(Join(row.OrderBy(Grid.GetColumn)));
                    break;
                case StackLayout stack when stack.Orientation == StackOrientation.Horizontal:
                    lines.AddRange(Join(stack.Children));
                    break;
                default:
                    foreach (var child in ((IElementController)view).LogicalChildren.OfType<View>())
                        lines.AddRange(Render(child));
                    break;
            }
            return lines;
        }

        /// <summary>Views side by side share one line unless one of them spans several.</summary>
        List<string> Join(IEnumerable<View> views)
        {
            var parts = views.Select(Render).Where(part => part.Count > 0).ToList();
            if (parts.All(part => part.Count == 1))
                return parts.Count == 0 ? new List<string>() : new List<string> { string.Join(" | ", parts.Select(part => part[0])) };
            return parts.SelectMany(part => part.Select(line => "  " + line)).ToList();
        }
    }
}
