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
        private readonly string _name;

        private Locale(string name) => _name = name;

        public static Locale Default => new Locale(CultureInfo.CurrentCulture.Name.Replace("-", "_"));

        public override string ToString() => _name;
    }
}
