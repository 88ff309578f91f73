/*
 * Lets a user set a hazard's severity and likelihood, then either accept the risk or go on to
 * propose controls. Init loads the hazard from the memory cache. Each choice is made in a separate
 * picker view model, which reports the picked text back over the messenger. Picker subscriptions
 * are created each time a command runs and are disposed when the picker publishes PickerClosed.
 * When a post-control risk is accepted later in the flow, its fields are merged into this hazard,
 * stored, and announced as an added or edited hazard before navigation returns to
 * TaskDetailsViewModel.
 */
using Newtonsoft.Json;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using RiskApp.Core.Infrastructure.NavigationParameters;
using RiskApp.Database.Cache;
using RiskApp.Models.Enums;
using RiskApp.Models.Models;
using RiskApp.Models.Models.RiskFactor;
using System;
using System.Linq;
using System.Threading.Tasks;
using RiskApp.Core.Messages;
using RiskApp.Localization;

namespace RiskApp.Core.ViewModels
{
    public class HazardRiskViewModel : Infrastructure.BaseViewModel
    {
        private readonly IMemoryCache _memoryCache;
        private readonly IMvxMessenger _messenger;
        private HazardPO _hazard;
        /// <summary>
        /// Both flags start true so the view shows no missing-field warnings until
        /// EnsureAllDataIsSet runs during an accept or propose.
        /// </summary>
        private bool _likelihoodIsSet = true;
        private bool _severityIsSet = true;
        private MvxSubscriptionToken _likehoodPickerToken;
        /// <summary>
        /// A new id is made each time a picker opens and is handed to it as PickerCallerId.
        /// </summary>
        private Guid _pickerId;

        private MvxSubscriptionToken _severityPickerToken;
        private ViewMode _viewMode;

        private MvxSubscriptionToken _pickerClosedSubscriptionToken;

        public HazardRiskViewModel(IMemoryCache memoryCache, IMvxMessenger messenger)
            : base(messenger)
        {
            _memoryCache = memoryCache;
            _messenger = messenger;
            // The post-control acceptance comes from a later screen in the flow;
            // PostControlRiskAcceptedAction merges its results into this hazard.
            SubscribeToMessenger<PostControlRiskAcceptedMessage>(
                (a) => { PostControlRiskAcceptedAction(a); });
        }

        public IMvxCommand ShowSeveritiesCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // The subscription lasts only while the picker is open, because
                    // SubscribeToPickerClose disposes it. The picked text is matched back to a
                    // scoring entry by Description, so First throws if no entry has that text.
                    _severityPickerToken = _messenger.Subscribe<PickerSelectionChanged>(m =>
                    {
                        Hazard.Severity = RiskScoring.Severity.First(s => s.Description == m.Picked);
                        PropertiesChanged();
                    });
                    // The picker receives only the descriptions, so Description is the only link
                    // from the choice back to the scoring entry.
                    ShowPicker(RiskScoring.Severity.Select(s => s.Description).ToList());
                });
            }
        }

        public IMvxCommand ShowLikelihoodCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    _likehoodPickerToken = _messenger.Subscribe<PickerSelectionChanged>(m =>
                    {
                        Hazard.Likelihood = RiskScoring.Likelihood.First(l => l.Description == m.Picked);
                        PropertiesChanged();
                    });
                    ShowPicker(RiskScoring.Likelihood.Select(s => s.Description).ToList());
                });
            }
        }

        public IMvxCommand AcceptRiskCommand => new MvxAsyncCommand(AcceptRisk);

        public IMvxCommand ProposeControlsCommand => new MvxCommand(ProposeControls);

        public bool SeverityIsSet
        {
            get { return _severityIsSet; }
            set { SetProperty(ref _severityIsSet, value); }
        }

        public bool LikelihoodIsSet
        {
            get { return _likelihoodIsSet; }
            set { SetProperty(ref _likelihoodIsSet, value); }
        }

        public HazardPO Hazard
        {
            get { return _hazard; }
            set { SetProperty(ref _hazard, value); }
        }

        /// <summary>
        /// Because the method is async void, Hazard is set after Init has already returned, so a
        /// property change is raised once the value arrives.
        /// </summary>
        public async void Init(NavigationParameter parameters)
        {
            _viewMode = parameters.Mode;
            Hazard = await _memoryCache.GetStored<HazardPO>().ConfigureAwait(false);
            RaisePropertyChanged(() => Hazard);
        }

        private void ShowPicker(System.Collections.Generic.IList<string> items)
        {
            _pickerId = Guid.NewGuid();
            var parameters = new PickerViewModel.PickerNavigationParameters
            {
                PickerCallerId = _pickerId,
                Items = JsonConvert.SerializeObject(items)
            };
            // The close subscription is made before navigating, so it is already in place when the
            // picker view disappears.
            SubscribeToPickerClose();
            ShowViewModel<PickerViewModel>(parameters);
        }

        private void SubscribeToPickerClose()
        {
            // This handler disposes its own token and both selection tokens, so a picker opening
            // leaves no handlers behind once it closes.
            _pickerClosedSubscriptionToken = _messenger.Subscribe<PickerClosed>(p =>
            {
                _pickerClosedSubscriptionToken?.Dispose();
                _severityPickerToken?.Dispose();
                _likehoodPickerToken?.Dispose();
            });
        }

        private async Task AcceptRisk()
        {
            if (!EnsureAllDataIsSet())
            {
                DisplayOkAlert(Strings.DialogNotEnoughtDataTitle, Strings.WorkDetailsSomeFieldsNotSetMessage, null);
                return;
            }
            if (Hazard.PostControlLikelihood != null)
            {
                // IMPORTANT do not remove! - this reset the post control risk
                Hazard.PostControlLikelihood = null;
                Hazard.PostControlSeverity = null;
            }

            // Awaiting the store means the hazard is written to the cache before
            // RiskAcceptedMessage is published and the view closes.
            await _memoryCache.Store(Hazard);
            _messenger.Publish(new RiskAcceptedMessage(this) { ViewMode = _viewMode });  // provide the viewmode to the message
            Close();
        }

        private void ProposeControls()
        {
            if (!EnsureAllDataIsSet())
            {
                DisplayOkAlert(Strings.DialogNotEnoughtDataTitle, Strings.WorkDetailsSomeFieldsNotSetMessage, null);
                return;
            }
            ShowViewModel<ProposedControlsViewModel>(new NavigationParameter {Mode = _viewMode});
        }

        private void PropertiesChanged()
        {
            RaisePropertyChanged(() => Hazard);
        }

        private bool EnsureAllDataIsSet()
        {
            // A null hazard, a null level or an empty description all count as not set. Writing
            // the flags lets the view mark which field is missing.
            LikelihoodIsSet = !string.IsNullOrEmpty(Hazard?.Likelihood?.Description);
            SeverityIsSet = !string.IsNullOrEmpty(Hazard?.Severity?.Description);
            return LikelihoodIsSet && SeverityIsSet;
        }

        private async Task PostControlRiskAcceptedAction(PostControlRiskAcceptedMessage message)
        {
            // The cached copy holds what the later screens wrote. Only the post-control fields and
            // proposed controls are taken from it, so the severity and likelihood chosen here are
            // kept.
            var h = await _memoryCache.GetStored<HazardPO>();
            Hazard.PostControlLikelihood = h.PostControlLikelihood;
            Hazard.PostControlSeverity = h.PostControlSeverity;
            Hazard.ProposedControls = h.ProposedControls;

            await _memoryCache.Store(Hazard);

            // Any view mode other than Add or Edit publishes nothing, but navigation still
            // returns.
            if (message.ViewMode == ViewMode.Add)
                _messenger.Publish(new HazardAddedMessage(this));
            else if (message.ViewMode == ViewMode.Edit)
                _messenger.Publish(new HazardEditedMessage(this));

            ReturnToViewModel<TaskDetailsViewModel>();
        }
    }
}
