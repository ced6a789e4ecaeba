// Stand-in for the device: a headless Xamarin.Forms platform (platform services, system
// resources, idiom) whose main thread is a queue that the host drains with Pump.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Headless
{
    public static class Platform
    {
        static readonly Queue<Action> mainThread = new Queue<Action>();

        /// <summary>Sets up Xamarin.Forms for a phone or a tablet, in the en-US culture.</summary>
        public static void Init(TargetIdiom idiom)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Device.PlatformServices = new Services();
            Device.Info = new Info();
            Device.SetIdiom(idiom);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            lock (mainThread)
                mainThread.Clear();
        }

        /// <summary>Runs what was queued for the main thread, including what that queues in turn.</summary>
        public static void Pump()
        {
            for (var round = 0; round < 100; round++)
            {
                Action[] work;
                lock (mainThread)
                {
                    work = mainThread.ToArray();
                    mainThread.Clear();
                }
                if (work.Length == 0)
                    return;
                foreach (var action in work)
                    action();
            }
        }

        static void Enqueue(Action action)
        {
            lock (mainThread)
                mainThread.Enqueue(action);
        }

        class SystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class Info : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);
            public override Size ScaledScreenSize => new Size(360, 640);
            public override double ScalingFactor => 3;
        }

        /// <summary>A ticker that never ticks: there is no screen to animate.</summary>
        class StillTicker : Ticker
        {
            protected override void DisableTimer() { }
            protected override void EnableTimer() { }
        }

        class Services : IPlatformServices
        {
            public bool IsInvokeRequired => false;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public string RuntimePlatform => "Headless";

            public void BeginInvokeOnMainThread(Action action) => Enqueue(action);
            public Ticker CreateTicker() => new StillTicker();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = System.Security.Cryptography.MD5.Create())
                    return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input))).Replace("-", "");
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 12;
                    case NamedSize.Medium: return 16;
                    case NamedSize.Large: return 20;
                    case NamedSize.Title: return 24;
                    default: return 14;
                }
            }

            public Color GetNamedColor(string name) => Color.Default;
            /// <summary>
            /// Every URI yields an empty stream here, whereas real Xamarin.Forms platforms download
            /// the resource.
            /// </summary>
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(new MemoryStream());
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("No storage on the headless device.");
            public void OpenUriAction(Uri uri) { }
            /// <summary>
            /// The interval is ignored here. The callback runs when the queue is next drained and
            /// requeues itself while it returns true, whereas a real platform waits the interval
            /// between calls.
            /// </summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback) => Enqueue(() => { if (callback()) StartTimer(interval, callback); });
            public void QuitApplication() { }
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(view.WidthRequest, view.HeightRequest));
        }
    }
}
