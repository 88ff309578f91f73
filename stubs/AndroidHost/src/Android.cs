// Stand-in for Mono.Android (device, not rebuilt): application context, activities, intents, OS types.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    public class Application : Context
    {
        public static Context Context { get; internal set; }
    }

    public class Activity : Context
    {
        public string Title { get; set; }

        public void SetContentView(int layoutResId) { }

        /// <summary>
        /// Only records the intent and its request code; nothing is launched and no result ever
        /// comes back, unlike Android.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode) => Host.Device.Record(intent, requestCode);

        public virtual void Finish() => Host.Device.Finished(this);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }

        internal void PerformCreate() { OnCreate(null); OnStart(); OnResume(); }
        internal void PerformPause() => OnPause();
        internal void PerformResume() => OnResume();
        internal void PerformDestroy() { OnStop(); OnDestroy(); }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }
}

namespace Android.Content
{
    public class Context
    {
        public Java.IO.File FilesDir => new Java.IO.File(Host.Device.DataFolder);
        public Res.AssetManager Assets { get; } = new Res.AssetManager();
        public Res.Resources Resources { get; } = new Res.Resources();
        /// <summary>
        /// A fixed package name, whatever the app's manifest says.
        /// </summary>
        public string PackageName => "riskapp.droid";

        public void StartActivity(Type type) => Host.Device.Start(this, type);
        public void StartActivity(Intent intent) => Host.Device.Record(intent, -1);
    }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        /// <summary>
        /// Reads from an Assets folder beside the running program and throws .NET's
        /// FileNotFoundException for a missing name, where Android throws Java's.
        /// </summary>
        public System.IO.Stream Open(string fileName) => System.IO.File.OpenRead(System.IO.Path.Combine(AppContext.BaseDirectory, "Assets", fileName));
    }

    public class Resources
    {
        public Graphics.Drawables.Drawable GetDrawable(int id) => new Graphics.Drawables.Drawable();
        /// <summary>
        /// Every id gives 8 in this stub, whereas Android looks the dimension up in the resources
        /// and throws for an unknown id.
        /// </summary>
        public float GetDimension(int id) => 8;
        public int GetIdentifier(string name, string defType, string defPackage) => 0;
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    public class Intent
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";

        public Intent(string action) => Action = action;

        public string Action { get; }
        public string Type { get; private set; }
        public Net.Uri Data { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetData(Net.Uri data) { Data = data; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, Net.Uri value) { Extras[name] = value; return this; }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.Extras[ExtraIntent] = target;
            chooser.Extras[ExtraTitle] = title;
            return chooser;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public static class Environment
    {
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Host.Device.StorageFolder);
    }
}

namespace Android.Net
{
    public class Uri
    {
        private Uri(string scheme, string path) { Scheme = scheme; Path = path; }

        public string Scheme { get; }
        public string Path { get; }

        public static Uri FromFile(Java.IO.File file) => new Uri("file", file.AbsolutePath);
        public static Uri FromParts(string scheme, string ssp, string fragment) => new Uri(scheme, ssp);
        public override string ToString() => Scheme + ":" + Path;
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
        }
    }

    public static class Resource
    {
        public static class Color
        {
            public const int Transparent = 17170445;
        }
    }
}
