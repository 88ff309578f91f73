/*
 * XAML markup extension that looks up a resource key in Strings, using the culture that the
 * platform ILocalize service reports when the extension is constructed.
 */
using MvvmCross.Platform;
using RiskApp.Localization;
using RiskApp.PlatformSpecific;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RiskApp.Core.MarkupExtensions
{
    [ContentProperty("Translation")]
    public class TranslationExtension : IMarkupExtension
    {
        private const string ResourceId = "RiskApp.Core.Localization.Languages.Strings";
        private readonly CultureInfo _ci;

        public TranslationExtension()
        {
            _ci = Mvx.Resolve<ILocalize>().GetCurrentCultureInfo();
            // Also sets the shared Strings culture, which its typed properties use.
            Strings.Culture = _ci;
        }

        public string Translation { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Translation == null)
                return string.Empty;

            var translation = Strings.ResourceManager.GetString(Translation, _ci);
            if (translation == null)
            {
                // An unknown key falls back to the key text itself.
                translation = Translation;
            }
            return translation;
        }
    }
}
