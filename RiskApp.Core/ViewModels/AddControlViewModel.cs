/*
 * Loads a control from the memory cache into an editor with the category picker. On accept it
 * writes the picked sub-category back, returns the control to the cache and tells the hazard
 * screen by message which mode applied. Backing out removes the cached control instead.
 */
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
    /// Edits the existing control the hazard screen left in the memory cache. Accepting stores it
    /// back and publishes ControlAddedMessage (ViewMode.Add) or ControlEditedMessage
    /// (ViewMode.Edit), then closes.
    /// </summary>
    public class AddControlViewModel : CategoryPickingViewModel
    {
        private readonly IMemoryCache _memoryCache;
        private readonly IMvxMessenger _messenger;

        private ControlPO _control;
        private ViewMode _viewMode;

        public AddControlViewModel(IMemoryCache memoryCache, IMvxMessenger messenger)
            : base(messenger)
        {
            _memoryCache = memoryCache;
            _messenger = messenger;
        }

        public IMvxCommand AddControlCommand => new MvxAsyncCommand(AddControlAction);

        public ControlPO Control
        {
            get { return _control; }
            set { SetProperty(ref _control, value); }
        }

        /// <summary>
        /// The control arrives only after the cache read, so Control and the preselected category
        /// stay null until it completes; ConfigureAwait(false) lets the rest of the method run off
        /// the captured context.
        /// </summary>
        public async void Init(NavigationParameter param)
        {
            _viewMode = param.Mode;
            Control = await _memoryCache.GetStored<ControlPO>().ConfigureAwait(false);
            PreselectCategory(Control?.Category);
        }

        public override void OnBackButtonPressed()
        {
            base.OnBackButtonPressed();
            _memoryCache.Unstore<ControlPO>();
        }

        private async Task AddControlAction()
        {
            if (!EnsureCategoryIsSet())
                return;

            // The control's Category holds the sub-category, not the top-level category.
            Control.Category = SelectedHazard;
            // The hazard screen reads the control from the cache when the message arrives.
            await _memoryCache.Store(Control);
            // Any other mode still stores the control and closes, but publishes nothing.
            if (_viewMode == ViewMode.Add)
                _messenger.Publish(new ControlAddedMessage(this));
            else if (_viewMode == ViewMode.Edit)
                _messenger.Publish(new ControlEditedMessage(this));
            Close();
        }
    }
}
