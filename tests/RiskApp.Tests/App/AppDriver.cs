using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using RiskApp.Core.Views;
using Xamarin.Forms;
using HostDevice = Android.Host.Device;

namespace RiskApp.Tests.App
{
    /// <summary>
    /// Drives the launched app as a user would: taps the screen's own elements, types text and
    /// answers alerts, waiting for the app's asynchronous work between steps.
    /// </summary>
    public static class AppDriver
    {
        public static void Launch(string dataFolder = null)
        {
            HostDevice.DataFolder = dataFolder ?? NewFolder();
            HostDevice.StorageFolder = NewFolder();
            HostDevice.Launch(typeof(RiskApp.Droid.SplashScreen).Assembly);
            WaitFor(() => HostDevice.CurrentPage is RiskApp.Core.Pages.RiskAssessmentsPage);
        }

        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "riskapp-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static Page Page => HostDevice.CurrentPage;

        public static T ViewModel<T>() where T : class
        {
            WaitFor(() => Page?.BindingContext is T);
            return (T)Page.BindingContext;
        }

        /// <summary>
        /// Waits until the condition, read on the app's main thread, holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            // Inside another condition the main thread is held: read once, the outer wait retries.
            if (SynchronizationContext.Current == HostDevice.MainThread)
            {
                if (!condition()) throw new NotYetException();
                return;
            }

            var deadline = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (!Holds(condition))
            {
                if (DateTime.UtcNow > deadline) throw new TimeoutException("The screen did not get there: " + HostDevice.Describe());
                Thread.Sleep(20);
            }
            Thread.Sleep(50);
        }

        private static bool Holds(Func<bool> condition)
        {
            var holds = false;
            HostDevice.MainThread.Send(_ =>
            {
                try
                {
                    holds = condition();
                }
                catch (NotYetException)
                {
                }
            }, null);
            return holds;
        }

        private sealed class NotYetException : Exception
        {
        }

        public static IEnumerable<T> All<T>(Element root = null) where T : Element
        {
            foreach (var child in ((IElementController)(root ?? Page)).LogicalChildren)
            {
                if (child is T match) yield return match;
                foreach (var inner in All<T>(child)) yield return inner;
            }
        }

        public static T Find<T>(Func<T, bool> match) where T : Element
        {
            T found = null;
            WaitFor(() => (found = All<T>().FirstOrDefault(match)) != null);
            return found;
        }

        /// <summary>
        /// Runs a user's action on the app's main thread.
        /// </summary>
        public static void OnMain(Action action)
        {
            HostDevice.MainThread.Send(_ => action(), null);
            Thread.Sleep(150);
        }

        /// <summary>
        /// Taps a button, an image, or a line's text (index 0) or its icon (index 1).
        /// </summary>
        public static void Tap(View view) => OnMain(() => TapNow(view));

        private static void TapNow(View view)
        {
            switch (view)
            {
                case Button button:
                    ((IButtonController)button).SendClicked();
                    break;
                case LineLabel line:
                    TapNow(line.FindByName<View>("LabelView"));
                    break;
                case LineLabelWithLabel line:
                    TapNow(line.FindByName<View>("DataLabelView"));
                    break;
                default:
                    foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>()) tap.SendTapped(view);
                    break;
            }
        }

        public static void TapButton(string text) => Tap(Find<Button>(b => b.Text == text));

        /// <summary>
        /// The + on Risk Assessments.
        /// </summary>
        public static void TapNewAssessment() => Tap(Find<TapAnimatedImage>(i => (i.Source as FileImageSource)?.File == "fab_plus.png"));

        /// <summary>
        /// Types into an editor or entry, or into the entry of a line such as LineEntry.
        /// </summary>
        public static void Type(View view, string text) => OnMain(() =>
        {
            if (view is InputView input) input.Text = text;
            else All<Entry>(view).Single().Text = text;
        });

        public static void TapIcon(View line)
        {
            Tap(line.FindByName<View>("ImageView"));
        }

        public static void Answer(bool accept, string expectedMessage = null)
        {
            WaitFor(() => HostDevice.Alerts.Count > 0);
            if (expectedMessage != null) Xunit.Assert.Equal(expectedMessage, HostDevice.Alerts[0].Message);
            OnMain(() => HostDevice.Answer(accept));
        }

        /// <summary>
        /// Chooses a row on the picker screen.
        /// </summary>
        public static void Pick(string item)
        {
            var list = Find<ListView>(l => l.ItemsSource != null && l.ItemsSource.Cast<object>().Contains(item));
            OnMain(() => list.SelectedItem = item);
        }
    }
}
