// Stand-in for Mono.Android's Java bindings (device, not rebuilt): Java.Lang.Object, Java.IO.File, Java.Util.Locale.
using System;
using System.Globalization;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing frees nothing in this stub, while in Mono.Android it releases the object's
        /// reference to its Java peer.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) => AbsolutePath = System.IO.Path.GetFullPath(path);

        public string AbsolutePath { get; }
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        private readonly string _tag;

        private Locale(string tag) => _tag = tag;

        public static Locale Default => new Locale(Android.Host.Device.Language ?? CultureInfo.CurrentCulture.Name);

        public string ToLanguageTag() => _tag;
    }
}
