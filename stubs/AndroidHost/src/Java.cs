// Stand-in for Mono.Android's Java bindings (device, not rebuilt): Java.Lang.Object, Java.IO.File, Java.Util.Locale.
using System;
using System.Globalization;
using System.Linq;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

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

        /// <summary>
        /// Java's form: language_COUNTRY, then _#Script for a locale with a script (zh-Hans-CN gives zh_CN_#Hans).
        /// </summary>
        public override string ToString()
        {
            var parts = _tag.Split('-');
            var script = parts.Skip(1).FirstOrDefault(p => p.Length == 4);
            var country = parts.Skip(1).FirstOrDefault(p => p.Length != 4);
            return parts[0] + ((country ?? script) == null ? "" : "_" + country) + (script == null ? "" : "_#" + script);
        }

        public string ToLanguageTag() => _tag;
    }
}
