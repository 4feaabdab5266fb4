// Stand-in for the Android host (Mono.Android), which this machine cannot run: only the types and
// members AllDogs calls. The device prints what it shows; no app on it opens market: links.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.OS;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label, Icon, Theme;
        public bool MainLauncher;
        public Android.Content.PM.ConfigChanges ConfigurationChanges;
    }

    public class Application
    {
        public static Context Context { get; internal set; }
    }

    public class Activity : Context
    {
        /// <summary>
        /// Installs the app in apk and starts its launcher activity on this thread, which becomes the
        /// main thread.
        /// </summary>
        public static Activity Launch(Assembly apk)
        {
            Looper.Prepare();
            Package = (string)XDocument.Load(apk.GetManifestResourceStream("AndroidManifest.xml")).Root.Attribute("package");
            Application.Context = new Context();
            var activity = (Activity)Activator.CreateInstance(apk.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            activity.OnCreate(null);
            activity.OnResume();
            return activity;
        }

        public void Pause() => OnPause();

        public void Resume() => OnResume();

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnResume() { }

        protected virtual void OnPause() { }
    }
}

namespace Android.Content
{
    public class Context
    {
        internal static string Package;

        public string PackageName => Package;

        public void StartActivity(Intent intent)
        {
            if (!intent.Data.ToString().StartsWith("http"))
                throw new ActivityNotFoundException();
            Console.WriteLine("Browser: " + intent.Data);
        }
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent(string action, Android.Net.Uri uri) => Data = uri;

        public Android.Net.Uri Data { get; }

        public Intent AddFlags(ActivityFlags flags) => this;
    }

    [Flags]
    public enum ActivityFlags { NewDocument = 0x80000, MultipleTask = 0x8000000, NewTask = 0x10000000, NoHistory = 0x40000000 }

    public class ActivityNotFoundException : Exception { }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string uri;

        Uri(string uri) => this.uri = uri;

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => uri;
    }
}

namespace Android.OS
{
    public class Bundle { }

    /// <summary>
    /// The main thread's message queue: app code and its await continuations run here, on the thread
    /// that called Prepare, while the phone loops.
    /// </summary>
    public sealed class Looper : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        int running;

        public static Looper MainLooper { get; private set; }

        public Thread Thread { get; } = Thread.CurrentThread;

        public static void Prepare() => SetSynchronizationContext(MainLooper = new Looper());

        public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));

        public override void OperationStarted() => Interlocked.Increment(ref running);

        public override void OperationCompleted() => Interlocked.Decrement(ref running);

        /// <summary>
        /// Runs posted work until none is queued and no async void handler is under way, or one
        /// waits for the user.
        /// </summary>
        public void Loop(Func<bool> waitingForUser)
        {
            while (queue.Count > 0 || running > 0 && !waitingForUser())
                queue.Take()();
        }
    }
}

namespace Android.Widget
{
    public enum ToastLength { Short, Long }

    public class Toast
    {
        string text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };

        public void Show() => Console.WriteLine("Toast: " + text);
    }
}
