/*
 * These tests start the app through AppDriver and check what it shows on the host device and in
 * its view models. They also check reads of the Settings tokens. The first test launches twice on
 * the same folder, so data written between launches must still be there on the second start. The
 * second test changes the device language and puts it back afterwards.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Platform;
using RiskApp.Core.Helpers;
using RiskApp.Core.ViewModels;
using RiskApp.Database.Repositories;
using RiskApp.Models.Enums;
using RiskApp.Models.Models;
using Xunit;
using HostDevice = Android.Host.Device;

namespace RiskApp.Tests.App
{
    public class StartTests
    {
        [Fact]
        public async Task AppOpensOnRiskAssessmentsListingStoredAssessmentsNotSentFirst()
        {
            // The same folder is reused by the second launch, so assessments written below are in
            // its storage when the app starts again.
            var folder = AppDriver.NewFolder();
            AppDriver.Launch(folder);
            Assert.Contains("Risk Assessments", HostDevice.Describe());
            // A new folder has no data, so the first launch must show an empty list and set the
            // empty flag.
            Assert.Empty(AppDriver.ViewModel<RiskAssessmentsViewModel>().Assessments);
            Assert.True(AppDriver.ViewModel<RiskAssessmentsViewModel>().IsListEmpty);

            // The repository is taken from the app's container after the first launch.
            var repository = Mvx.Resolve<IAssessmentsRepository>();
            // The three assessments are inserted out of date order, so the expected order below
            // cannot come from insertion order.
            await repository.Upsert(new AssessmentPO { WorkDescription = "old draft", Date = new DateTime(2026, 1, 1) });
            await repository.Upsert(new AssessmentPO { WorkDescription = "sent", Date = new DateTime(2026, 3, 1), State = AssessmentState.Sent });
            await repository.Upsert(new AssessmentPO { WorkDescription = "new draft", Date = new DateTime(2026, 2, 1) });

            AppDriver.Launch(folder);

            var list = AppDriver.ViewModel<RiskAssessmentsViewModel>();
            // The expected order puts the drafts first, newest first (February before January),
            // and the sent one last even though its March date is the latest. The check is polled
            // because the list can fill after the view model exists.
            AppDriver.WaitFor(() => list.Assessments.Select(a => a.WorkDescription).SequenceEqual(new[] { "new draft", "old draft", "sent" }));
            Assert.Contains("new draft", HostDevice.Describe());
            // The start event must be the last analytics hit recorded after the relaunch.
            Assert.Equal("Android-AppStarted", HostDevice.AnalyticsHits.Last());
        }

        [Fact]
        public void AppStartsOnADeviceSetToALanguageWithAScript()
        {
            // The language tag has a script subtag between the language and the region.
            HostDevice.Language = "zh-Hans-CN";
            try
            {
                AppDriver.Launch();
                Assert.Contains("Risk Assessments", HostDevice.Describe());
            }
            finally
            {
                // The language is reset in finally so later tests get the default language, even
                // if the launch throws.
                HostDevice.Language = null;
            }
        }

        [Fact]
        public void SettingsKeepTheTokens()
        {
            Settings.AccessToken = "access-1";
            Settings.PushToken = "push-1";

            Assert.Equal(("access-1", "push-1"), (Settings.AccessToken, Settings.PushToken));
        }
    }
}
