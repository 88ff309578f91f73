// Stand-in for the device and its host: launches activities, shows pages, answers alerts and records what the app asks of the device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Application = Xamarin.Forms.Application;

namespace Android.Host
{
    public sealed record StartedIntent(string Action, string Type, IReadOnlyDictionary<string, object> Extras, string ChooserTitle, int RequestCode);

    public sealed record PermissionRequest(string[] Permissions, int RequestCode);

    public sealed class Alert
    {
        internal AlertArguments Arguments;

        public string Title => Arguments.Title;
        public string Message => Arguments.Message;
        public string Accept => Arguments.Accept;
        public string Cancel => Arguments.Cancel;
    }

    public static class Device
    {
        /// <summary>
        /// The app's main thread: what runs through it, and the work the app resumes there after
        /// an await, runs one piece at a time, as on the device's main looper.
        /// </summary>
        public static SynchronizationContext MainThread { get; } = new MainLooperContext();
        private static readonly object Gate = new object();
        private static readonly object AlertSubscriber = new object();
        private static readonly List<Activity> Activities = new List<Activity>();
        private static readonly Queue<Action> PendingStarts = new Queue<Action>();
        private static readonly List<Alert> PendingAlerts = new List<Alert>();
        private static bool _inLifecycle;
        private static Application _app;
        private static NavigationPage _navigation;

        public static string DataFolder { get; set; } = NewFolder();
        public static string StorageFolder { get; set; } = NewFolder();
        /// <summary>
        /// The device's language setting as a BCP 47 tag; null takes the machine's culture.
        /// </summary>
        public static string Language { get; set; }
        public static HashSet<string> GrantedPermissions { get; set; } = new HashSet<string>();
        public static List<StartedIntent> Intents { get; } = new List<StartedIntent>();
        public static List<PermissionRequest> PermissionRequests { get; } = new List<PermissionRequest>();
        public static List<string> AnalyticsHits { get; } = new List<string>();

        public static Activity CurrentActivity => Activities.LastOrDefault();

        public static IReadOnlyList<Alert> Alerts
        {
            get { lock (Gate) return PendingAlerts.ToArray(); }
        }

        public static Page CurrentPage
        {
            get
            {
                Page page = _app?.MainPage;
                if (page?.Navigation.ModalStack.Count > 0)
                    page = page.Navigation.ModalStack.Last();
                while (page is IPageContainer<Page> container && container.CurrentPage != null)
                    page = container.CurrentPage;
                return page;
            }
        }

        public static void Launch(Assembly app)
        {
            Activities.Clear();
            Detach();
            Intents.Clear();
            PermissionRequests.Clear();
            AnalyticsHits.Clear();
            lock (Gate) PendingAlerts.Clear();
            Android.App.Application.Context = new Android.App.Application();
            var launcher = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            // Launch clears every record and starts the one class marked MainLauncher; Single
            // throws if none or several are marked, although Android allows several launchers.
            MainThread.Send(_ => Start(null, launcher), null);
        }

        /// <summary>
        /// Pauses and resumes the current activity without OnStop or OnStart, unlike Android, where
        /// leaving the app and coming back also stops and restarts it.
        /// </summary>
        public static void Resume() => MainThread.Send(_ => Lifecycle(() =>
        {
            CurrentActivity.PerformPause();
            CurrentActivity.PerformResume();
        }), null);

        /// <summary>
        /// The device's back key, handed to the app's main page as Forms' activity does.
        /// </summary>
        public static void Back() => MainThread.Send(_ => _app?.MainPage?.SendBackButtonPressed(), null);

        public static void Answer(bool accept)
        {
            Alert alert;
            lock (Gate)
            {
                alert = PendingAlerts.FirstOrDefault() ?? throw new InvalidOperationException("No alert is shown.");
                PendingAlerts.RemoveAt(0);
            }
            alert.Arguments.SetResult(accept);
        }

        public static string Describe()
        {
            string text = null;
            MainThread.Send(_ => text = DescribeScreen(), null);
            return text;
        }

        private static string DescribeScreen()
        {
            var page = CurrentPage;
            if (page == null)
                return string.Empty;
            var text = new StringBuilder();
            if (!string.IsNullOrEmpty(page.Title))
                text.AppendLine("[" + page.Title + "]");
            DescribeElement(page, text);
            return text.ToString();
        }

        internal static void Start(Context from, Type type) => Lifecycle(() =>
        {
            var previous = from as Activity ?? CurrentActivity;
            // The previous activity is only paused, whereas Android also stops it once the new one
            // shows; here OnStop runs only when the activity is destroyed.
            previous?.PerformPause();
            var activity = (Activity)Activator.CreateInstance(type);
            Activities.Add(activity);
            activity.PerformCreate();
            if (previous != null && previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                Destroy(previous);
        });

        internal static void Finished(Activity activity) => Lifecycle(() =>
        {
            var wasCurrent = activity == CurrentActivity;
            Destroy(activity);
            if (wasCurrent)
                CurrentActivity?.PerformResume();
        });

        internal static void Record(Intent intent, int requestCode)
        {
            string title = null;
            // A chooser is unwrapped: its title is kept and the intent inside it is recorded,
            // where Android would show the chooser so the user can pick an app.
            if (intent.Action == Intent.ActionChooser)
            {
                title = intent.Extras[Intent.ExtraTitle] as string;
                intent = (Intent)intent.Extras[Intent.ExtraIntent];
            }
            Intents.Add(new StartedIntent(intent.Action, intent.Type, new Dictionary<string, object>(intent.Extras), title, requestCode));
        }

        internal static void RecordPermissionRequest(string[] permissions, int requestCode)
            => PermissionRequests.Add(new PermissionRequest(permissions, requestCode));

        internal static void RecordHit(string screenName) => AnalyticsHits.Add(screenName);

        internal static void ListenForAlerts()
        {
            // Alerts are queued for Answer instead of being shown as dialogs, as the Forms
            // platform would show them.
            MessagingCenter.Subscribe<Page, AlertArguments>(AlertSubscriber, Page.AlertSignalName, (page, args) =>
            {
                lock (Gate) PendingAlerts.Add(new Alert { Arguments = args });
            });
        }

        internal static void Show(Application app)
        {
            Detach();
            Application.Current = app;
            _app = app;
            app.PropertyChanging += OnAppChanging;
            app.PropertyChanged += OnAppChanged;
            Watch(app.MainPage);
        }

        private static void Detach()
        {
            if (_app != null)
            {
                _app.PropertyChanging -= OnAppChanging;
                _app.PropertyChanged -= OnAppChanged;
            }
            _app = null;
            Watch(null);
        }

        private static void OnAppChanging(object sender, Xamarin.Forms.PropertyChangingEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage))
                _app.MainPage?.SendDisappearing();
        }

        private static void OnAppChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage))
                Watch(_app.MainPage);
        }

        private static void Watch(Page page)
        {
            if (_navigation != null)
            {
                _navigation.PropertyChanging -= OnNavigationChanging;
                _navigation.PropertyChanged -= OnNavigationChanged;
            }
            _navigation = page as NavigationPage;
            if (_navigation != null)
            {
                _navigation.PropertyChanging += OnNavigationChanging;
                _navigation.PropertyChanged += OnNavigationChanged;
                _navigation.CurrentPage.IsPlatformEnabled = true;
            }
            if (page == null)
                return;
            page.IsPlatformEnabled = true;
            page.SendAppearing();
        }

        private static void OnNavigationChanging(object sender, Xamarin.Forms.PropertyChangingEventArgs e)
        {
            if (e.PropertyName == nameof(NavigationPage.CurrentPage))
                _navigation.CurrentPage?.SendDisappearing();
        }

        private static void OnNavigationChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(NavigationPage.CurrentPage) || _navigation.CurrentPage == null)
                return;
            _navigation.CurrentPage.IsPlatformEnabled = true;
            _navigation.CurrentPage.SendAppearing();
        }

        private static void Lifecycle(Action step)
        {
            if (_inLifecycle)
            {
                PendingStarts.Enqueue(step);
                return;
            }
            _inLifecycle = true;
            try
            {
                step();
                while (PendingStarts.Count > 0)
                    PendingStarts.Dequeue()();
            }
            finally
            {
                _inLifecycle = false;
                PendingStarts.Clear();
            }
        }

        private static void Destroy(Activity activity)
        {
            activity.PerformDestroy();
            Activities.Remove(activity);
        }

        private static void DescribeElement(Element element, StringBuilder text)
        {
            if (element is VisualElement visual && (!visual.IsVisible || visual.Opacity <= 0))
                return;
            switch (element)
            {
                case Label label:
                    Line(text, label.Text ?? label.FormattedText?.ToString());
                    return;
                case Entry entry:
                    Line(text, string.IsNullOrEmpty(entry.Text) ? "<" + entry.Placeholder + ">" : "[" + entry.Text + "]");
                    return;
                case Editor editor:
                    Line(text, string.IsNullOrEmpty(editor.Text) ? "<" + editor.Placeholder + ">" : "[" + editor.Text + "]");
                    return;
                case Xamarin.Forms.Button button:
                    Line(text, "(" + button.Text + ")");
                    return;
                case ListView list:
                    var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                    for (var i = 0; i < cells.Count; i++)
                        DescribeCell(cells[i], text);
                    return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                DescribeElement(child, text);
        }

        private static void DescribeCell(Cell cell, StringBuilder text)
        {
            if (cell is ViewCell viewCell && viewCell.View != null)
                DescribeElement(viewCell.View, text);
            else if (cell is TextCell textCell)
                Line(text, textCell.Text);
        }

        private static void Line(StringBuilder text, string line)
        {
            if (!string.IsNullOrWhiteSpace(line))
                text.AppendLine(line);
        }

        private sealed class MainLooperContext : SynchronizationContext
        {
            private readonly object _looper = new object();

            /// <summary>
            /// Posted work runs on a pool thread, one piece at a time through the lock but in no
            /// fixed order, unlike Android's looper, which runs posted messages in order on the
            /// main thread.
            /// </summary>
            public override void Post(SendOrPostCallback callback, object state) =>
                ThreadPool.QueueUserWorkItem(_ => Send(callback, state));

            public override void Send(SendOrPostCallback callback, object state)
            {
                lock (_looper)
                {
                    var previous = Current;
                    SetSynchronizationContext(this);
                    try
                    {
                        callback(state);
                    }
                    finally
                    {
                        SetSynchronizationContext(previous);
                    }
                }
            }
        }

        private static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "riskapp-device-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
