/*
 * Holds a hazard being added or edited and lets the user pick its generic category and
 * subcategory, manage its list of controls, and move on to risk assessment. The hazard and its
 * controls travel between screens through the shared memory cache. An object is stored there
 * before the control or risk screen opens, and the messages those screens send back make this view
 * model read the cache again, or publish its own message and close. Init has to run first, because
 * the command handlers read and write TaskHazard. A picker choice comes back through a messenger
 * subscription whose token is kept in a field.
 */
namespace RiskApp.Core.ViewModels
{
    using System;
    using System.Threading.Tasks;
    using Infrastructure;
    using MvvmCross.Core.ViewModels;
    using MvvmCross.Plugins.Messenger;
    using Newtonsoft.Json;
    using RiskApp.Core.Infrastructure.NavigationParameters;
    using RiskApp.Core.Messages;
    using RiskApp.Database.Cache;
    using RiskApp.Localization;
    using RiskApp.Models.Enums;
    using RiskApp.Models.Models;
    using RiskApp.Models.Models.Hazards;

    public class HazardDetailsViewModel : BaseViewModel
    {
        private readonly IMemoryCache _memoryCache;
        private readonly IMvxMessenger _messenger;

        /// <summary>
        /// Caller id handed to the picker; a fresh Guid is made each time a picker opens.
        /// </summary>
        private Guid _pickerId;
        private MvxSubscriptionToken _selectCategoryToken;
        private MvxSubscriptionToken _selectSubCategoryToken;
        private Hazard _selectedHazard;
        private GenericHazards _selectedGenericHazard;
        private HazardPO _taskHazard;
        private ViewMode _viewMode;
        /// <summary>
        /// Both flags start true and are recomputed only by EnsureAllDataIsSet, when the user asks
        /// to assess the risk.
        /// </summary>
        private bool _categoryIsSet = true;
        private bool _subcategoryIsSet = true;

        public HazardDetailsViewModel(IMemoryCache memoryCache, IMvxMessenger messenger)
            : base(messenger)
        {
            _memoryCache = memoryCache;
            _messenger = messenger;

            // The handlers return Tasks that these lambdas do not await, so the cache read and the
            // list update can finish after the message callback returns.
            this.SubscribeToMessenger<ControlAddedMessage>(_ =>
            {
                ControlAddedAction();
            });

            this.SubscribeToMessenger<ControlEditedMessage>(_ =>
            {
                ControlEditedAction();
            });

            this.SubscribeToMessenger<RiskAcceptedMessage>(RiskAcceptedAction);
        }

        #region Commands

        public IMvxCommand DeleteControlCommand
        {
            get
            {
                // Each read of a command property builds a new command instance.
                return new MvxCommand<ControlPO>(
                    DeleteControlAction);
            }
        }

        public IMvxCommand AddNewControlCommand
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    await AddNewControl();
                });
            }
        }

        public IMvxCommand AssessCurrentRiskCommand
        {
            get
            {
                return new MvxCommand(AssessCurrentRisk);
            }
        }

        public IMvxCommand SelectCategoryCommand
        {
            get
            {
                return new MvxCommand(SelectCategoryAction);
            }
        }

        public IMvxCommand SelectSubCategoryCommand
        {
            get
            {
                return new MvxCommand(SelectSubCategoryAction);
            }
        }

        public IMvxCommand NavigateToControlCommand
        {
            get
            {
                return new MvxCommand<ControlPO>(
                    async c => await NavigateToControlAction(c).ConfigureAwait(false));
            }
        }
        #endregion

        #region Properties

        public GenericHazards SelectedGenericHazard
        {
            get { return _selectedGenericHazard; }
            set
            {
                SetProperty(ref _selectedGenericHazard, value);
            }
        }

        public Hazard SelectedHazard
        {
            get { return _selectedHazard; }
            set
            {
                SetProperty(ref _selectedHazard, value);
            }
        }

        public HazardPO TaskHazard
        {
            get { return _taskHazard; }
            set
            {
                SetProperty(ref _taskHazard, value);
            }
        }

        public bool CategoryIsSet
        {
            get { return _categoryIsSet; }
            set { SetProperty(ref _categoryIsSet, value); }
        }

        public bool SubcategoryIsSet
        {
            get { return _subcategoryIsSet; }
            set { SetProperty(ref _subcategoryIsSet, value); }
        }
        #endregion

        public override void OnBackButtonPressed()
        {
            base.OnBackButtonPressed();
            // Clears both cached objects and releases the picker subscriptions when the user
            // leaves the screen.
            _memoryCache.Unstore<ControlPO>();
            _memoryCache.Unstore<HazardPO>();
            DisposeSubscriptions();
        }

        /// <summary>
        ///  aka Constructor of this View
        /// </summary>
        public async void Init(NavigationParameter param)
        {
            _viewMode = param.Mode;
            // The caller stores the hazard in the cache before navigating here; if none comes
            // back, the ?. chains pass null to both lookups.
            TaskHazard = await _memoryCache.GetStored<HazardPO>().ConfigureAwait(false);

            // The subcategory is found from the stored category id, and the generic category from
            // that subcategory's ParentName, so both selections match the hazard's existing
            // classification.
            SelectedHazard = Hazards.GetHazard(TaskHazard?.Category?.Id);
            SelectedGenericHazard = Hazards.GetGenericHazard(SelectedHazard?.ParentName);
        }

        #region Command Actions

        private async Task ControlAddedAction()
        {
            // Reads the control that the add screen left in the cache and appends it to the hazard
            // loaded by Init.
            var newControl = await _memoryCache.GetStored<ControlPO>();
            TaskHazard.Controls.Add(newControl);
            // Raised by hand because changing the Controls list leaves the TaskHazard reference
            // unchanged, so its setter is never called.
            RaisePropertyChanged(() => TaskHazard);
        }

        private async Task ControlEditedAction()
        {
            var editedControl = await _memoryCache.GetStored<ControlPO>();
            // Matching is by Uid, not by reference, because the cached control can be a different
            // instance; every entry with that Uid is replaced, and nothing changes if none
            // matches.
            for (int i = 0; i < TaskHazard.Controls.Count; i++)
            {
                if (TaskHazard.Controls[i].Uid == editedControl.Uid)
                {
                    TaskHazard.Controls[i] = editedControl;
                }
            }
            RaisePropertyChanged(() => TaskHazard);
        }

        private void DeleteControlAction(ControlPO controlToDelete)
        {
            // The removal changes only the in-memory hazard; the cache gets it when
            // AssessCurrentRisk stores TaskHazard.
            TaskHazard.Controls.Remove(controlToDelete);
        }

        private async Task AddNewControl()
        {
            // An empty ControlPO is cached first so the add screen has an object to fill in; the
            // result arrives later as a ControlAddedMessage.
            await _memoryCache.Store(new ControlPO()).ConfigureAwait(false);
            ShowViewModel<AddControlViewModel>(new NavigationParameter { Mode = ViewMode.Add });
        }

        private async Task NavigateToControlAction(ControlPO control)
        {
            // The tapped control itself is cached for the edit screen, and the edited copy returns
            // through ControlEditedMessage.
            await _memoryCache.Store(control).ConfigureAwait(false);
            ShowViewModel<AddControlViewModel>(new NavigationParameter { Mode = ViewMode.Edit });
        }

        private async void AssessCurrentRisk()
        {
            // Navigation stops when either selection is missing; the check also updates both flags
            // for the view.
            if (!EnsureAllDataIsSet())
            {
                DisplayOkAlert(Strings.DialogNotEnoughtDataTitle, Strings.WorkDetailsSomeFieldsNotSetMessage, null);
                return;
            }
            // The whole hazard, controls included, is stored for HazardRiskViewModel, which
            // receives the same mode that Init got.
            await _memoryCache.Store(TaskHazard).ConfigureAwait(false);
            ShowViewModel<HazardRiskViewModel>(new NavigationParameter { Mode = _viewMode });
        }

        private void RiskAcceptedAction(RiskAcceptedMessage message)
        {
            // Accepting the risk ends this screen's work: subscriptions are released, an Added or
            // Edited message is published with this view model as sender, and the view closes. Any
            // other mode publishes nothing but still closes.
            DisposeSubscriptions();
            if (message.ViewMode == ViewMode.Add)
                _messenger.Publish(new HazardAddedMessage(this));
            else if (message.ViewMode == ViewMode.Edit)
                _messenger.Publish(new HazardEditedMessage(this));
            Close();
        }

        #endregion

        #region PickerActions and Methods

        private void ShowPicker(System.Collections.Generic.IList<string> items)
        {
            _pickerId = Guid.NewGuid();
            // The names go to the picker as one JSON string, and the choice comes back as a
            // PickerSelectionChanged message whose Picked value is looked up by name.
            var param = new PickerViewModel.PickerNavigationParameters()
            {
                PickerCallerId = _pickerId,
                Items = JsonConvert.SerializeObject(items)
            };

            ShowViewModel<PickerViewModel>(param);
        }

        private void SelectCategoryAction()
        {
            // The token is kept in a field so the handler can unsubscribe itself after the first
            // selection, making each picker opening a one-shot subscription. A picker left without
            // a choice keeps its subscription until the next opening disposes it.
            DisposeSubscriptions();
            _selectCategoryToken = _messenger.Subscribe<PickerSelectionChanged>(p =>
            {
                // Picking a generic category clears the subcategory, because the old subcategory
                // came from the previous category's list.
                SelectedGenericHazard = Hazards.GetGenericHazard(p.Picked);
                _selectCategoryToken.Dispose();
                SelectedHazard = null;
            });

            ShowPicker(Hazards.GenericHazardsNames());
        }

        private void SelectSubCategoryAction()
        {
            // With no generic category there is no subcategory list to show, so the command does
            // nothing.
            if (SelectedGenericHazard == null)
                return;

            DisposeSubscriptions();
            _selectSubCategoryToken = _messenger.Subscribe<PickerSelectionChanged>(p =>
            {
                SelectedHazard = SelectedGenericHazard.GetHazard(p.Picked);
                _selectSubCategoryToken?.Dispose();
                // Only a subcategory choice writes TaskHazard.Category; on Init the generic
                // category is derived back from it.
                TaskHazard.Category = SelectedHazard;
            });

            ShowPicker(SelectedGenericHazard.HazardsNames());
        }
        #endregion

        private bool EnsureAllDataIsSet()
        {
            // Each flag records whether one picker has a selection.
            CategoryIsSet = (SelectedGenericHazard != null);
            SubcategoryIsSet = (SelectedHazard != null);

            return CategoryIsSet && SubcategoryIsSet;
        }
        private void DisposeSubscriptions()
        {
            // The null checks cover pickers that were never opened.
            _selectCategoryToken?.Dispose();
            _selectSubCategoryToken?.Dispose();
        }
    }
}
