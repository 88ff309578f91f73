/*
 * Shares a generated report file through the Android chooser. The share intent carries the file as
 * a stream, a subject built from the current date, and a fixed body text. It is started from the
 * current top activity with request code 1. The returned task completes at once and does not wait
 * for the user's choice.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Net;
using Java.IO;
using MvvmCross.Platform.Droid.Platform;
using RiskApp.Localization;
using RiskApp.PlatformSpecific;
using Xamarin.Forms;
using File = Java.IO.File;
using Uri = Android.Net.Uri;

namespace RiskApp.Droid.Services
{
    public class DroidMailComposer : IMailComposer
    {
        private readonly IMvxAndroidCurrentTopActivity _topActivity;
        private readonly string _dateFormat;

        public DroidMailComposer(IMvxAndroidCurrentTopActivity topActivity)
        {
            _topActivity = topActivity;
            // Read once at construction. If the resource is missing or not a string, the format is
            // null, and DateTime.ToString then uses the general "G" pattern.
            _dateFormat = Application.Current.Resources["DateFormat"] as string;
        }

        public Task Send(string attachmentPath)
        {
            File file = new File(attachmentPath);

            Intent sharingIntent = new Intent(Intent.ActionSend);
            // The wildcard MIME type lets any app that accepts a stream of any type appear in the
            // chooser.
            sharingIntent.SetType("*/*");
            sharingIntent.PutExtra(Intent.ExtraStream, Uri.FromFile(file));
            sharingIntent.PutExtra(Intent.ExtraSubject, string.Format(Strings.MailSubject, DateTime.Now.ToString(_dateFormat)));
            sharingIntent.PutExtra(Intent.ExtraText, Strings.MailBody);

            _topActivity.Activity.StartActivityForResult(Intent.CreateChooser(sharingIntent, Strings.SendGeneratedReportText), 1);

            // Completes immediately, before the chooser closes or any result arrives.
            return Task.FromResult(1);
        }
    }
}
