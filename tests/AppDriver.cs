/*
 * Runs the real App on the headless Screen and lets tests act on it by visible text. The
 * constructor initialises the platform for an idiom, builds the App and renders its main page.
 * Each Tap or Set acts on the Screen and returns a fresh rendering.
 */
using Headless;
using Xamarin.Forms;

namespace ErpApp.Tests
{
    /// <summary>Starts the real App on the headless platform, logs in and reads its screen.</summary>
    public class AppDriver
    {
        public readonly App App;
        public readonly Screen Screen = new Screen();

        public AppDriver(TargetIdiom idiom = TargetIdiom.Phone, bool logIn = true)
        {
            Platform.Init(idiom);
            App = new App();
            // The first rendering comes before the optional log-in tap, so that tap acts on the
            // page just shown.
            Show();
            if (logIn)
                Tap("Log in");
        }

        public string Show() => Screen.Show(App.MainPage);

        public string Tap(string text)
        {
            Screen.Tap(text);
            return Show();
        }

        public string Set(string text, string value)
        {
            Screen.Set(text, value);
            return Show();
        }
    }
}
