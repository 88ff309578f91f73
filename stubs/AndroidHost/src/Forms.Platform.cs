// Stand-in for Xamarin.Forms' Android platform (device, not rebuilt): Forms.Init, the Forms activity, renderer bases, image handlers.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;
using Context = Android.Content.Context;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportImageSourceHandlerAttribute : HandlerAttribute
    {
        public ExportImageSourceHandlerAttribute(Type handler, Type target) : base(handler, target) { }
    }

    public class ViewInitializedEventArgs : EventArgs
    {
        public VisualElement View { get; set; }
        public global::Android.Views.View NativeView { get; set; }
    }

    public static class Forms
    {
        private static bool _initialized;

        public static Context Context { get; private set; }

        public static event EventHandler<ViewInitializedEventArgs> ViewInitialized;

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (_initialized)
                return;
            _initialized = true;
            Device.PlatformServices = new HostPlatformServices();
            Device.Info = new HostDeviceInfo();
            DependencyService.Register<ISystemResourcesProvider, HostSystemResources>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute), typeof(ExportImageSourceHandlerAttribute) });
            global::Android.Host.Device.ListenForAlerts();
        }

        private class HostDeviceInfo : DeviceInfo
        {
            /// <summary>
            /// Fixed screen metrics in this stub, whereas Xamarin.Forms reads them from the real
            /// display.
            /// </summary>
            public override Size PixelScreenSize => new Size(1080, 1920);
            public override Size ScaledScreenSize => new Size(360, 640);
            public override double ScalingFactor => 3;
        }

        private class HostSystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        private class HostTicker : Ticker
        {
            private Timer _timer;

            protected override void EnableTimer() => _timer = new Timer(_ => Signal(), null, 16, 16);

            protected override void DisableTimer()
            {
                _timer?.Dispose();
                _timer = null;
            }

            private void Signal()
            {
                lock (this)
                    SendSignals();
            }
        }

        private class HostPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => SynchronizationContext.Current != global::Android.Host.Device.MainThread;
            public string RuntimePlatform => Device.Android;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            /// <summary>
            /// Runs the action at once under the main-thread lock and blocks the caller until it
            /// returns, whereas Xamarin.Forms posts it to the looper and returns at once.
            /// </summary>
            public void BeginInvokeOnMainThread(Action action) => global::Android.Host.Device.MainThread.Send(_ => action(), null);

            public Ticker CreateTicker() => new HostTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));

            public string GetMD5Hash(string input) => GetHash(input);

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
            {
                NamedSize.Micro => 10,
                NamedSize.Small => 12,
                NamedSize.Medium => 16,
                NamedSize.Large => 20,
                NamedSize.Header => 24,
                NamedSize.Title => 22,
                NamedSize.Subtitle => 18,
                NamedSize.Caption => 12,
                _ => 14
            };

            public Color GetNamedColor(string name) => Color.Default;

            /// <summary>
            /// Remote image streams are refused with NotSupportedException instead of being
            /// downloaded.
            /// </summary>
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

            /// <summary>
            /// Opening a link does nothing here, whereas Xamarin.Forms hands it to the system.
            /// </summary>
            public void OpenUriAction(Uri uri) { }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ =>
                {
                    if (!callback())
                        timer.Dispose();
                }, null, interval, interval);
            }

            public void QuitApplication() { }

            /// <summary>
            /// Every view reports an empty size, because nothing is measured.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    using global::Android.Graphics;
    using global::Android.Widget;
    using ViewGroup = global::Android.Views.ViewGroup;

    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        public static int ToolbarResource { get; set; }

        /// <summary>
        /// Hands the application to the host device, which tracks its pages, instead of building
        /// native renderers for them.
        /// </summary>
        protected void LoadApplication(Application application) => global::Android.Host.Device.Show(application);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public class VisualElementRenderer<TElement> : ViewGroup where TElement : VisualElement
    {
        public VisualElementRenderer() : base(Forms.Context) { }

        public TElement Element { get; private set; }
        public ViewGroup ViewGroup => this;
        protected bool AutoPackage { get; set; } = true;

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
    }

    public class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>
        where TView : View where TNativeView : global::Android.Views.View
    {
        public TNativeView Control { get; private set; }

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
            AddView(control);
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, EditText>
    {
    }

    public class EditorRenderer : ViewRenderer<Editor, EditText>
    {
    }

    public class ButtonRenderer : ViewRenderer<Xamarin.Forms.Button, global::Android.Widget.Button>
    {
    }

    public class DatePickerRenderer : ViewRenderer<DatePicker, EditText>
    {
    }

    public class FrameRenderer : VisualElementRenderer<Frame>
    {
    }

    public interface IImageSourceHandler
    {
        Task<Bitmap> LoadImageAsync(ImageSource imagesource, global::Android.Content.Context context, CancellationToken cancelationToken = default);
    }

    public sealed class FileImageSourceHandler : IImageSourceHandler
    {
        /// <summary>
        /// Returns an empty bitmap for any source, so no image file is read.
        /// </summary>
        public Task<Bitmap> LoadImageAsync(ImageSource imagesource, global::Android.Content.Context context, CancellationToken cancelationToken = default)
            => Task.FromResult(new Bitmap());
    }

    public sealed class StreamImagesourceHandler : IImageSourceHandler
    {
        public Task<Bitmap> LoadImageAsync(ImageSource imagesource, global::Android.Content.Context context, CancellationToken cancelationToken = default)
            => Task.FromResult(new Bitmap());
    }

    public sealed class ImageLoaderSourceHandler : IImageSourceHandler
    {
        public Task<Bitmap> LoadImageAsync(ImageSource imagesource, global::Android.Content.Context context, CancellationToken cancelationToken = default)
            => Task.FromResult(new Bitmap());
    }
}
