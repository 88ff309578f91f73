/*
 * Edits the work details of one assessment that another screen leaves in the shared memory cache;
 * Start loads it from there. The user adds, edits and removes tasks and participants, then saves
 * the assessment as a draft or sends it. Task editing happens on TaskDetailsViewModel through the
 * cache: a task is stored here before navigating, and the TaskAdded/TaskEdited messages make this
 * model read it back and merge it into WorkTasks. Sending checks the storage permission and
 * validates the assessment. It then builds an Excel report, passes the file path to the mail
 * composer, stores the assessment and publishes AssessmentUpdatedMessage before closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using RiskApp.Database.Cache;
using RiskApp.Models.Models;
using RiskApp.Models.Enums;
using RiskApp.Core.Infrastructure;
using RiskApp.Core.Infrastructure.NavigationParameters;
using RiskApp.Core.Messages;
using RiskApp.PlatformSpecific;
using RiskApp.Core.Tracking;

namespace RiskApp.Core.ViewModels
{
	public class WorkDetailsViewModel : BaseViewModel
    {
        #region Fields

        private readonly IMemoryCache _memoryCache;
        private AssessmentPO _assessment;
        private readonly IMvxMessenger _messenger;
        /// <summary>
        /// The IsSet flags start true so that no field shows as missing until EnsureAllDataIsSet
        /// first runs during a send.
        /// </summary>
        private bool _buIsSet = true;
        private bool _divisionIsSet = true;
        private bool _locationIsSet = true;
        private bool _nameIsSet = true;
        private bool _pgIsSet = true;
        private bool _workTasksIsSet = true;
        private readonly IExcel _excel;
        private readonly IMailComposer _mailComposer;
        private readonly IPermissionManager _permissionManager;
        private readonly IAnalyticsTracker _analyticsTracker;

        #endregion


        #region Constructor


        public WorkDetailsViewModel(IMemoryCache memoryCache, IMvxMessenger messenger, IExcel excel, IMailComposer mailComposer, IPermissionManager permissionManager, IAnalyticsTracker analyticsTracker) : base(messenger)
        {
            _analyticsTracker = analyticsTracker;

            _memoryCache = memoryCache;
            _messenger = messenger;
            _excel = excel;
            _mailComposer = mailComposer;
            _permissionManager = permissionManager;

            // Subscribing here, at construction, means replies from the task screen are handled
            // for as long as this view model receives messages.
            SubscribeToEvents();
        }
        #endregion


        #region Commands


        /// <summary>
        /// Each read of a command property builds a new command instance.
        /// </summary>
        public IMvxCommand AddNewTaskCommand => new MvxCommand(async () => await AddNewTaskAction());


		public IMvxCommand AddParticipantCommand => new MvxCommand(AddNewParticipantAction);


        public IMvxCommand DeleteParticipantCommand => new MvxAsyncCommand<ParticipantPO>(DeleteParticipantAction);


		public IMvxCommand DeleteWorkTasksCommand => new MvxAsyncCommand<TaskPO>(DeleteWorkTasksAction);


		public IMvxCommand NavigateToTaskCommand => new MvxAsyncCommand<TaskPO>(NavigateToWorkTaskAction);


        public IMvxCommand SaveAsDraftCommand => new MvxAsyncCommand(SaveAsDraftAction);


        public IMvxCommand SendCommand => new MvxAsyncCommand(SendAction);

        #endregion


        #region Bindable Properties


        public AssessmentPO Assessment
        {
            get { return _assessment; }
            set { SetProperty(ref _assessment, value); }
        }


        public bool BUIsSet
        {
            get { return _buIsSet; }
            set { SetProperty(ref _buIsSet, value); }
        }


        public bool DivisionIsSet
        {
            get { return _divisionIsSet; }
            set { SetProperty(ref _divisionIsSet, value); }
        }


        public bool LocationIsSet
        {
            get { return _locationIsSet; }
            set { SetProperty(ref _locationIsSet, value); }
        }


        public bool NameIsSet
        {
            get { return _nameIsSet; }
            set { SetProperty(ref _nameIsSet, value); }
        }


        public bool PGIsSet
        {
            get { return _pgIsSet; }
            set { SetProperty(ref _pgIsSet, value); }
        }


        public bool WorkTasksIsSet
        {
            get { return _workTasksIsSet; }
            set { SetProperty(ref _workTasksIsSet, value); }
        }

        #endregion


        #region Computed Properties


        /// <summary>
        /// True only when WorkTasks is non-null and holds at least one task.
        /// </summary>
        private bool EnsureWorkTasksAreSetOnFinish => Assessment.WorkTasks != null && Assessment.WorkTasks.Any();


        /// <summary>
        /// TrimStart makes a whitespace-only description count as empty, e.g. "   " trims to "" and
        /// fails the check.
        /// </summary>
        private bool EnsureWorkDescriptionIsSet => !string.IsNullOrEmpty(Assessment.WorkDescription.TrimStart());

        #endregion


        #region Life Cycle


        public override void OnBackButtonPressed()
        {
            base.OnBackButtonPressed();

            // Leaving by back removes both the assessment and task entries, so a later screen
            // reading the cache will not get them.
            _memoryCache.Unstore<AssessmentPO>();
            _memoryCache.Unstore<TaskPO>();
        }


        public override async void Start()
		{
			Assessment = await _memoryCache.GetStored<AssessmentPO>().ConfigureAwait(false);
		}

		#endregion


		#region Actions


		private async Task AddNewTaskAction()
		{
			TaskPO task = new TaskPO();
			// The new, empty task goes into the cache for TaskDetailsViewModel to pick up in Add
			// mode; it comes back through TaskAddedMessage.
			await _memoryCache.Store(task).ConfigureAwait(false);
			ShowViewModel<TaskDetailsViewModel>(
				new TaskDetailsNavigationParameter()
				{
					Mode = ViewMode.Add,
					AssessmentState = Assessment.State
				});
		}


        private async Task SaveAsDraftAction()
        {
            Assessment.State = AssessmentState.Draft;

            await FinishWorkAsDraft();
        }


        private async Task SendAction()
        {
            // When permission is missing, the code only requests it and returns. Nothing here
            // resumes the send afterwards, so the user must press Send again.
            if (!_permissionManager.HasStorageAccessPermission())
            {
                _permissionManager.RequestStoragePermission();
                return;
            }

            await FinishWorkAsSent();
        }


        private async Task FinishWorkAsSent()
        {
            // The checks run in order: required fields, then description, then tasks. The first
            // one that fails shows its alert and returns before any state changes.
            if (!EnsureAllDataIsSet())
            {
                DisplayOkAlert(Localization.Strings.DialogNotEnoughtDataTitle, Localization.Strings.WorkDetailsSomeFieldsNotSetMessage, () => { });
                return;
            }

            if (!EnsureWorkDescriptionIsSet)
            {
                DisplayOkAlert(Localization.Strings.DialogNotEnoughtDataTitle, Localization.Strings.WorkDetailsWorkDescriptionNotSetMessage, () => { });
                return;
            }

            if (!EnsureWorkTasksAreSetOnFinish)
            {
                DisplayOkAlert(Localization.Strings.DialogNotEnoughtDataTitle, Localization.Strings.WorkDetailsNotEnoughtTasksMessage, () => { });
                return;
            }

            // Blank participant rows are dropped so they are not passed to the report or stored.
            AdjustParticipants();

		    // The state becomes Sent before Assessment is handed to the report generator. The
		    // cache store and update message come only after the mail step completes.
		    Assessment.State = AssessmentState.Sent;
            string path = await _excel.GenerateReport(Assessment);
            await _mailComposer.Send(path);
            _analyticsTracker.SendReportGenerated();

            await _memoryCache.Store(Assessment);
            _messenger.Publish(new AssessmentUpdatedMessage(this));

            Close();
        }


        private async Task FinishWorkAsDraft()
        {
		    // The draft path skips all validation; it only removes blank participants.
		    AdjustParticipants();
		    await _memoryCache.Store(Assessment);
            _messenger.Publish(new AssessmentUpdatedMessage(this));
            Close();
        }


        public async Task DeleteWorkTasksAction(TaskPO task)
        {
            Assessment.WorkTasks.Remove(task);
            // The cache is re-stored so the removal is kept with the stored assessment.
            await _memoryCache.Store(Assessment);
        }


		public async Task DeleteParticipantAction(ParticipantPO participant)
		{
			Assessment.Participants.Remove(participant);
			await _memoryCache.Store(Assessment).ConfigureAwait(false);
		}


		private void AddNewParticipantAction()
		{
			// A blank row is added only when the list is empty or the last row has a name. With
			// [A, ""], the last name is empty and nothing is added, so at most one trailing blank
			// row exists.
			ParticipantPO lastParticipant = Assessment.Participants.Any() ? Assessment.Participants.Last() : null;

			if (lastParticipant == null || !string.IsNullOrEmpty(lastParticipant.Name))
				Assessment.Participants.Add(new ParticipantPO());
		}


		private void AdjustParticipants()
		{
			// ToList copies the matches first, so removing them does not change the collection
			// while it is being enumerated.
			var participantsToRemove = Assessment.Participants.Where(p => string.IsNullOrEmpty(p.Name)).ToList();

			foreach (var participant in participantsToRemove)
				Assessment.Participants.Remove(participant);
		}

		public async Task NavigateToWorkTaskAction(TaskPO task)
        {
            // In Edit mode the existing task instance is cached; the edited result returns through
            // TaskEditedMessage and is matched by Uid.
            await _memoryCache.Store(task).ConfigureAwait(false);

            ShowViewModel<TaskDetailsViewModel>(
                new TaskDetailsNavigationParameter()
                {
                    Mode = ViewMode.Edit,
                    AssessmentState = Assessment.State
                });
        }

        #endregion


        #region Helper methods


        private void SubscribeToEvents()
        {
            SubscribeToMessenger<TaskAddedMessage>(async e =>
            {
                // The task screen stores its result in the cache before publishing, so reading it
                // here gets the new task.
                TaskPO addedTask = await _memoryCache.GetStored<TaskPO>();
                Assessment.WorkTasks.Add(addedTask);
            });
            SubscribeToMessenger<TaskEditedMessage>(async e =>
            {
                TaskPO editedTask = await _memoryCache.GetStored<TaskPO>();

                // Every entry whose Uid matches is replaced. When nothing matches, WorkTasks is
                // left unchanged.
                for (int i = 0; i < Assessment.WorkTasks.Count; i++)
                {
                    if (Assessment.WorkTasks[i].Uid == editedTask.Uid)
                        Assessment.WorkTasks[i] = editedTask;
                }
            });
        }

        private bool EnsureAllDataIsSet()
        {
            // All five flags are set before the combined result, so every missing field is flagged
            // at once. For example, if Name and PG are empty, NameIsSet and PGIsSet become false
            // and the method returns false.
            NameIsSet = !string.IsNullOrEmpty(Assessment.Name);
            DivisionIsSet = !string.IsNullOrEmpty(Assessment.Division);
            BUIsSet = !string.IsNullOrEmpty(Assessment.BU);
            PGIsSet = !string.IsNullOrEmpty(Assessment.PG);
            LocationIsSet = !string.IsNullOrEmpty(Assessment.Location);

            return NameIsSet && DivisionIsSet && BUIsSet && PGIsSet && LocationIsSet;
        }

        #endregion
    }
}
