/*
 * Edits one task and its hazard list, passing objects to and from other screens through a shared
 * memory cache. Init reads the task from the cache. Opening or adding a hazard stores a hazard
 * there before navigating, and the hazard screen's added or edited messages make this model read
 * that hazard back and merge it into the task. Finishing stores the task, publishes an added or
 * edited message according to the mode given to Init, and closes, while backing out clears both
 * cached types.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using RiskApp.Core.Infrastructure;
using RiskApp.Core.Infrastructure.NavigationParameters;
using RiskApp.Core.Messages;
using RiskApp.Database.Cache;
using RiskApp.Models.Enums;
using RiskApp.Models.Models;

namespace RiskApp.Core.ViewModels
{
    public class TaskDetailsViewModel : BaseViewModel
    {
        private readonly IMemoryCache _memoryCache;
        private readonly IMvxMessenger _messenger;

        private AssessmentState _assessmentState;
        private ViewMode _viewMode;
        private TaskPO _workTask;

        public TaskDetailsViewModel(IMemoryCache memoryCache, IMvxMessenger messenger) : base(messenger)
        {
            _memoryCache = memoryCache;
            _messenger = messenger;

            // The handlers ignore the message contents and read the hazard from the cache, so the
            // sender must store the hazard before publishing.
            this.SubscribeToMessenger<HazardAddedMessage>(a => HazardAddedAction());
            this.SubscribeToMessenger<HazardEditedMessage>(a => HazardEditedAction());
        }

        public IMvxCommand NavigateToHazardDetailsCommand
        {
            // Each get builds a new command object.
            get { return new MvvmCross.Core.ViewModels.MvxAsyncCommand<HazardPO>(NavigateToHazardDetailsAction); }
        }

        public IMvxCommand DeleteTaskHazardsCommand
        {
            get { return new MvxCommand<HazardPO>(DeleteTaskHazardsAction); }
        }

        public IMvxCommand AddNewHazardCommand
        {
            get { return new MvvmCross.Core.ViewModels.MvxCommand(async () => await AddNewHazard()); }
        }

        public IMvxCommand TaskAcceptedCommand
        {
            get { return new MvvmCross.Core.ViewModels.MvxAsyncCommand(FinishTask); }
        }

        public TaskPO WorkTask
        {
            get { return _workTask; }
            set { SetProperty(ref _workTask, value); }
        }

        public AssessmentState AssessmentState
        {
            get { return _assessmentState; }
            set { SetProperty(ref _assessmentState, value); }
        }

        public override void OnBackButtonPressed()
        {
            base.OnBackButtonPressed();
            _memoryCache.Unstore<TaskPO>();
            _memoryCache.Unstore<HazardPO>();
        }

        private async Task HazardAddedAction()
        {
            var hazardToAdd = await _memoryCache.GetStored<HazardPO>();
            // Appends without checking for duplicates, so two added messages for one hazard add it
            // twice.
            WorkTask.Hazards.Add(hazardToAdd);
        }

        private async Task HazardEditedAction()
        {
            var updatedHazard = await _memoryCache.GetStored<HazardPO>();
            // Replaces every hazard whose Uid matches, not just the first. If none match, the list
            // stays unchanged and the edited hazard is not added.
            for (int i = 0; i < WorkTask.Hazards.Count; i++)
            {
                if (WorkTask.Hazards[i].Uid == updatedHazard.Uid)
                {
                    WorkTask.Hazards[i] = updatedHazard;
                }
            }
        }

        private async Task AddNewHazard()
        {
            if (!EnsureTaskDescriptionIsSet()) return;
            // Stores a blank hazard so the detail screen, opened in Add mode, has an object to
            // fill in.
            await _memoryCache.Store(new HazardPO()).ConfigureAwait(false);
            ShowViewModel<HazardDetailsViewModel>(new NavigationParameter { Mode = ViewMode.Add });
        }

        private async Task FinishTask()
        {
            if (!EnsureTaskDescriptionIsSet()) return;
            await _memoryCache.Store(WorkTask);
            // For any mode other than Edit or Add, the task is still stored and the screen closes,
            // but no message is published.
            if (_viewMode == ViewMode.Edit)
            {
                _messenger.Publish(new TaskEditedMessage(this));
            }
            else if (_viewMode == ViewMode.Add)
            {
                _messenger.Publish(new TaskAddedMessage(this));
            }
            Close();
        }

        private async Task NavigateToHazardDetailsAction(HazardPO h)
        {
            await _memoryCache.Store(h).ConfigureAwait(false);
            // Hazards of an assessment in any state other than NotSent open in a separate screen,
            // with no mode parameter.
            if (AssessmentState == AssessmentState.NotSent)
            {
                ShowViewModel<HazardDetailsViewModel>(new NavigationParameter { Mode = ViewMode.Edit });
            }
            else
            {
                ShowViewModel<SentHazardDetailsViewModel>();
            }

        }

        /// <summary>
        /// Because the method is async void, callers cannot await it, and WorkTask stays null until
        /// the cache read completes.
        /// </summary>
        public async void Init(TaskDetailsNavigationParameter param)
        {
            _viewMode = param.Mode;
            AssessmentState = param.AssessmentState;
            WorkTask = await _memoryCache.GetStored<TaskPO>();
        }

        private bool EnsureTaskDescriptionIsSet()
        {
            // TrimStart makes a whitespace-only description count as empty, so "   " becomes ""
            // and shows the alert.
            if (!string.IsNullOrEmpty(WorkTask.Description.TrimStart()))
            {
                return true;
            }
            DisplayOkAlert(Localization.Strings.DialogNotEnoughtDataTitle, Localization.Strings.TaskDetailsTaskDescriptionNotSetMessage, () => { });
            return false;
        }

        private void DeleteTaskHazardsAction(HazardPO hazardToDelete)
        {
            // Removal relies on the collection's own equality, whereas the edit handler matches
            // hazards by Uid.
            WorkTask.Hazards.Remove(hazardToDelete);
        }
    }
}
