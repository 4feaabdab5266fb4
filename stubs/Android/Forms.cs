// Stand-in for Xamarin.Forms' Android platform, which needs a real Android: no renderer, so pages
// are not drawn (the phone prints them). It starts, sleeps and resumes the app, makes pages appear
// and disappear as Forms on Android does, and keeps the action sheet a page asks for.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    /// <summary>
    /// Real Forms.Init also sets up the Android platform's device information and renderers; this
    /// stub only installs the platform services and registers the system resources provider.
    /// </summary>
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// An empty dictionary here, whereas the Android provider fills it with the platform's
        /// named text styles.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    class AndroidPlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => Thread.CurrentThread != Looper.MainLooper.Thread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Unspecified, whereas Forms on Android reports Light or Dark from the device's
        /// night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        public void BeginInvokeOnMainThread(Action action) => Looper.MainLooper.Post(_ => action(), null);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public IIsolatedStorageFile GetUserStoreForApplication() => new AppStorage();

        // What follows draws, animates, times or fetches; nothing the phone prints needs it.
        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotSupportedException();
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }

    /// <summary>
    /// The app's own storage, a folder under the temporary one; UriImageSource makes its image cache
    /// folder there.
    /// </summary>
    class AppStorage : IIsolatedStorageFile
    {
        /// <summary>
        /// The store is a folder named after the package under the machine's temporary folder, not
        /// the app's private storage on a device.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), global::Android.App.Application.Context.PackageName);

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Path.Combine(root, path)));
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Path.Combine(root, path)));

        // Only image bytes would be cached, and none are fetched.
        public Task<bool> GetFileExistsAsync(string path) => throw new NotSupportedException();
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => throw new NotSupportedException();
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => throw new NotSupportedException();
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => throw new NotSupportedException();
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        Application application;
        bool started;

        /// <summary>
        /// Stored but never read here; on Android, Forms inflates these layout resources for tabs
        /// and the toolbar.
        /// </summary>
        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        /// <summary>
        /// The action sheet on screen until the user answers it.
        /// </summary>
        public ActionSheetArguments ActionSheet { get; set; }

        protected void LoadApplication(Application application)
        {
            this.application = application;
            Application.SetCurrentApplication(application);
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, sheet) => ActionSheet = sheet);
            if (application.MainPage is NavigationPage navigation)
            {
                navigation.Pushed += (sender, e) => Switch(navigation.Navigation.NavigationStack.Reverse().ElementAt(1), e.Page);
                navigation.Popped += (sender, e) => Switch(e.Page, navigation.CurrentPage);
            }
        }

        protected override void OnResume()
        {
            if (started)
                application.SendResume();
            else
                application.SendStart();
            started = true;
            Appear(application.MainPage);
        }

        protected override void OnPause()
        {
            application.SendSleep();
            application.MainPage.SendDisappearing();
        }

        static void Switch(Page left, Page shown)
        {
            left.SendDisappearing();
            Appear(shown);
        }

        static void Appear(Page page)
        {
            for (Page p = page; p != null; p = (p as IPageContainer<Page>)?.CurrentPage)
                p.IsPlatformEnabled = true;
            page.SendAppearing();
        }
    }
}
