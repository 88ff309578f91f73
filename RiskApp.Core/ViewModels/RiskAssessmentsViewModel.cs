/*
 * Backs a list screen of assessments by loading them all from the repository, sorting them and
 * mirroring them into an observable collection whose changes refresh the empty and has-data flags.
 * Tapping an item or creating a new one stores that assessment in the memory cache and then shows
 * WorkDetailsViewModel. An update message takes the cached assessment, upserts it and reloads the
 * list. Reloads also run on start, on view disappearing, on a reload message and after removing
 * all.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using RiskApp.Core.Infrastructure;
using RiskApp.Core.Messages;
using RiskApp.Database.Cache;
using RiskApp.Database.Repositories;
using RiskApp.Localization;
using RiskApp.Models.Enums;
using RiskApp.Models.Models;
using RiskApp.PlatformSpecific;

namespace RiskApp.Core.ViewModels
{
    public class RiskAssessmentsViewModel : BaseViewModel
    {
        private readonly IAssessmentsRepository _assessmentsRepository;
        private readonly IMemoryCache _memoryCache;
        private readonly IPermissionManager _permissionManager;

        /// <summary>
        /// Holds the last tapped assessment for about one second so that a repeated tap on the same
        /// item is ignored.
        /// </summary>
        private AssessmentPO _selectedItem;

        public RiskAssessmentsViewModel(IAssessmentsRepository assessmentsRepository,
                                        IMemoryCache memoryCache,
                                        IMvxMessenger messenger,
                                        IPermissionManager permissionManager)
            : base(messenger)
        {
            _assessmentsRepository = assessmentsRepository;
            _memoryCache = memoryCache;
            _permissionManager = permissionManager;

            SubscribeToMessenger<AssessmentUpdatedMessage>(e => AssessmentUpdatedAction());
            SubscribeToMessenger<AssessmentsNeedsReloadMessage>(e => ReloadAllAssessments());

            Assessments = new ObservableCollection<AssessmentPO>();
            // Subscribed right after creation, so every later Clear and Add raises IsListEmpty and
            // HasData.
            Assessments.CollectionChanged += OnAssessmentsCollectionChanged;
        }

        public ObservableCollection<AssessmentPO> Assessments { get; }

        public bool HasData => Assessments.Any();

        public bool IsListEmpty => !Assessments.Any();

        /// <summary>
        /// Each read of this property builds a new command instance.
        /// </summary>
        public IMvxCommand NewAssessmentCommand => new MvvmCross.Core.ViewModels.MvxAsyncCommand(NewAssessmentAction);

        public IMvxCommand RemoveCommand => new MvvmCross.Core.ViewModels.MvxCommand(RemoveAssessmentsAction);

        public override async void Start()
        {
            // The storage permission check runs only after the first load has finished.
            await ReloadAllAssessments().ConfigureAwait(false);

            if (!_permissionManager.HasStorageAccessPermission())
            {
                _permissionManager.RequestStoragePermission();
            }
        }

        public override void OnViewDisappearing()
        {
            ReloadAllAssessments().ConfigureAwait(false);
        }

        public AssessmentPO SelectedItem
        {
            // The getter always returns null so the list never keeps a row selected, and each set
            // is treated as a tap.
            get => null; // ListView control CAN support null value.
            set => AssessmentTapped(value);
        }

        private async void AssessmentTapped(AssessmentPO assessment)
        {
            // If NOT yield, UI looks like freezes.
            await Task.Yield();

            if (assessment == null)
            {
                return;
            }

            // To avoid call "SelectedItem = null" for this control.
            if (_selectedItem != null && assessment.Id == _selectedItem.Id)
            {
                return;
            }

            _selectedItem = assessment;

            // Not awaited, so the one-second reset runs alongside storing and navigation.
            Task.Run(new Func<Task>(ClearSelectedItemAsync));

            // Stored before navigation, so the cache holds this assessment when the details screen
            // is shown.
            await _memoryCache.Store(assessment).ConfigureAwait(false);

            ShowViewModel<WorkDetailsViewModel>();
        }

        private async Task NewAssessmentAction()
        {
            // A fresh empty assessment is cached so the details screen starts from a blank record.
            await _memoryCache.Store(new AssessmentPO());
            ShowViewModel<WorkDetailsViewModel>();
        }

        private void RemoveAssessmentsAction()
        {
            try
            {
                // Removal and reload run only in the confirming callback, and the other choice
                // does nothing.
                DisplayYesNoAlert(Strings.ClearHistoryTitle, Strings.ClearHistoryMessage,
                    async () =>
                    {
                        await _assessmentsRepository.RemoveAll();
                        await ReloadAllAssessments().ConfigureAwait(false);
                    }, null
                );
            }
            catch
            {
            }
        }

        private void OnAssessmentsCollectionChanged(object s, NotifyCollectionChangedEventArgs a)
        {
            RaisePropertyChanged(() => IsListEmpty);
            RaisePropertyChanged(() => HasData);
        }

        private async void AssessmentUpdatedAction()
        {
            // Takes whatever assessment is currently in the cache, which the tap or new-assessment
            // paths put there.
            var item = await _memoryCache.GetStored<AssessmentPO>();
            await _assessmentsRepository.Upsert(item);

            await ReloadAllAssessments();
        }

        private async Task ReloadAllAssessments()
        {
            var list = await _assessmentsRepository.GetAll();
            // Sorted by State ascending, then newest Date first within each State; two items with
            // the same State and dates of the 1st and the 5th list the 5th first.
            list = list.OrderBy(a => a.State).ThenByDescending(a => a.Date).ToList();

            // Clearing and re-adding raises one change event per step, so the flags are recomputed
            // each time.
            Assessments.Clear();

            foreach (var assessment in list)
            {
                Assessments.Add(assessment);
            }
        }

        private async Task ClearSelectedItemAsync()
        {
            await Task.Delay(TimeSpan.FromSeconds(1));
            _selectedItem = null;
        }
    }
}
