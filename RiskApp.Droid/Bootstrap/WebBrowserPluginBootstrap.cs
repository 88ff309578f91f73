/*
 * Registers the MvvmCross WebBrowser plugin loader for bootstrapping on Android.
 */
using MvvmCross.Platform.Plugins;

namespace RiskApp.Droid.Bootstrap
{
    public class WebBrowserPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.WebBrowser.PluginLoader>
    {
    }
}
