// Stand-in for MvvmCross (not served by a registry): plugin loading, bootstrap actions and trace.
using System;
using System.Collections.Generic;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Platform.Plugins
{
    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    public interface IMvxPluginManager
    {
        void EnsurePluginLoaded<TType>() where TType : IMvxPluginLoader, new();
    }

    /// <summary>
    /// Runs each plugin loader type once.
    /// </summary>
    public class MvxPluginManager : IMvxPluginManager
    {
        private readonly HashSet<Type> _loaded = new HashSet<Type>();

        public void EnsurePluginLoaded<TType>() where TType : IMvxPluginLoader, new()
        {
            lock (_loaded)
            {
                if (!_loaded.Add(typeof(TType)))
                {
                    return;
                }
            }

            new TType().EnsureLoaded();
        }
    }

    public class MvxPluginBootstrapAction<TLoader> : IMvxBootstrapAction
        where TLoader : IMvxPluginLoader, new()
    {
        public virtual void Run()
        {
            Mvx.Resolve<IMvxPluginManager>().EnsurePluginLoaded<TLoader>();
        }
    }
}

namespace MvvmCross.Platform.Platform
{
    public interface IMvxBootstrapAction
    {
        void Run();
    }

    public enum MvxTraceLevel
    {
        Diagnostic,
        Warning,
        Error
    }

    public interface IMvxTrace
    {
        void Trace(MvxTraceLevel level, string tag, Func<string> message);

        void Trace(MvxTraceLevel level, string tag, string message);

        void Trace(MvxTraceLevel level, string tag, string message, params object[] args);
    }
}
