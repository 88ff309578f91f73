using System;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using RiskApp.Core.Infrastructure.NavigationParameters;
using RiskApp.Core.Messages;
using RiskApp.Database.Cache;
using RiskApp.Models.Enums;
using RiskApp.Models.Models;

namespace RiskApp.Core.ViewModels
{
    /// <summary>
    /// Edits the proposed control the proposed-controls screen left in the memory cache.
    /// Accepting stores it back and publishes ProposedControlAddedMessage (ViewMode.Create, a new
    /// control) or ProposedControlEditedMessage (ViewMode.View, an existing one), then closes.
    /// </summary>
    public class AddProposedControlViewModel : CategoryPickingViewModel
    {
        private readonly IMemoryCache _memoryCache;
        private readonly IMvxMessenger _messenger;

        private ProposedControlPO _proposedControl;
        private ViewMode _viewMode;

        public AddProposedControlViewModel(IMemoryCache memoryCache, IMvxMessenger messenger)
            : base(messenger)
        {
            _memoryCache = memoryCache;
            _messenger = messenger;
        }

        public IMvxCommand AddProposedControlCommand => new MvxAsyncCommand(AddProposedControlAction);

        public ProposedControlPO ProposedControl
        {
            get { return _proposedControl; }
            set { SetProperty(ref _proposedControl, value); }
        }

        public async void Init(NavigationParameter param)
        {
            _viewMode = param.Mode;
            var control = await _memoryCache.GetStored<ProposedControlPO>().ConfigureAwait(false);
            // A new control has no due date yet; it starts at today.
            if (control != null && control.DueDate == default(DateTime))
                control.DueDate = DateTime.Today;
            ProposedControl = control;
            PreselectCategory(control?.Category);
        }

        public override void OnBackButtonPressed()
        {
            base.OnBackButtonPressed();
            _memoryCache.Unstore<ProposedControlPO>();
        }

        private async Task AddProposedControlAction()
        {
            if (!EnsureCategoryIsSet())
                return;

            ProposedControl.Category = SelectedHazard;
            // The proposed-controls screen reads the control from the cache when the message
            // arrives.
            await _memoryCache.Store(ProposedControl);
            if (_viewMode == ViewMode.Create)
                _messenger.Publish(new ProposedControlAddedMessage(this));
            else if (_viewMode == ViewMode.View)
                _messenger.Publish(new ProposedControlEditedMessage(this));
            Close();
        }
    }
}
