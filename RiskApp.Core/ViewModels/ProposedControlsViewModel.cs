using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using RiskApp.Core.Infrastructure;
using RiskApp.Core.Infrastructure.NavigationParameters;
using RiskApp.Core.Messages;
using RiskApp.Database.Cache;
using RiskApp.Localization;
using RiskApp.Models.Enums;
using RiskApp.Models.Models;

namespace RiskApp.Core.ViewModels
{
	/// <summary>
	/// Proposed controls view model.
	/// </summary>
	public class ProposedControlsViewModel : BaseViewModel
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ProposedControlsViewModel"/> class.
		/// </summary>
		/// <param name="memoryCache">Memory cache.</param>
		/// <param name="messenger">Messenger.</param>
		public ProposedControlsViewModel(IMemoryCache memoryCache, IMvxMessenger messenger) : base(messenger)
		{
			_memoryCache = memoryCache;
			_messenger = messenger;

			// Both handlers read the control back from the memory cache, so the editing screen
			// must store it there before sending either message. The handlers' tasks are
			// discarded, so an exception in them is never observed here.
			SubscribeToMessenger<ProposedControlAddedMessage>(a => { ProposedControlAddedAction(); });
			SubscribeToMessenger<ProposedControlEditedMessage>(a => { ProposedControlEditedAction(); });
		}
		#endregion

		#region Readonly fields
		/// <summary>
		/// Memory cache.
		/// </summary>
		private readonly IMemoryCache _memoryCache;

		/// <summary>
		/// Messenger.
		/// </summary>
		private readonly IMvxMessenger _messenger;
		#endregion

		#region Fields
        /// <summary>
        /// View mode
        /// </summary>
        private ViewMode _viewMode;

		/// <summary>
		/// Hazard.
		/// </summary>
		private HazardPO _hazard;
		#endregion

		#region Commands
		/// <summary>
		/// Delete proposed control command.
		/// </summary>
		/// <value>The delete proposed control command.</value>
		public IMvxCommand DeleteProposedControlCommand
		{
			get { return new MvxCommand<ProposedControlPO>(DeleteProposedControlAction); }
		}

		/// <summary>
		/// Propose new control command.
		/// </summary>
		/// <value>The propose new control command.</value>
		public IMvxCommand ProposeNewControlCommand
		{
			get { return new MvxCommand(async () => await ProposeNewControl()); }
		}

		/// <summary>
		/// Assess the post control risk command.
		/// </summary>
		/// <value>The assess post control risk command.</value>
		public IMvxCommand AssessPostControlRiskCommand
		{
			get { return new MvxAsyncCommand(AssessPostControlRisk); }
		}

		/// <summary>
		/// Navigates to proposed control command.
		/// </summary>
		/// <value>The navigate to proposed control command.</value>
		public IMvxCommand NavigateToProposedControlCommand
		{
			get { return new MvxAsyncCommand<ProposedControlPO>(NavigateToProposedControlAction); }
		}

		/// <summary>
		/// Navigates to proposed control action.
		/// </summary>
		/// <returns>The to proposed control action.</returns>
		/// <param name="obj">Object.</param>
		private async Task NavigateToProposedControlAction(ProposedControlPO obj)
		{
			// The tapped control is stored so the detail screen, opened in View mode, can read it
			// from the cache.
			await _memoryCache.Store(obj);
            ShowViewModel<AddProposedControlViewModel>(new NavigationParameter { Mode = ViewMode.View });
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the hazard.
		/// </summary>
		/// <value>The hazard.</value>
		public HazardPO Hazard
		{
			get { return _hazard; }
            set { SetProperty(ref _hazard, value); }
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Deletes the proposed control action.
		/// </summary>
		/// <param name="control">Control.</param>
		private void DeleteProposedControlAction(ProposedControlPO control)
		{
			// Nothing here raises a change event for Hazard after the removal.
			Hazard.ProposedControls.Remove(control);
		}

		/// <summary>
		/// Init the specified parameters.
		/// </summary>
		/// <param name="parameters">Parameters.</param>
		public async void Init(NavigationParameter parameters)
        {
            _viewMode = parameters.Mode;
            // ConfigureAwait(false) means Hazard may be set off the UI thread. Until the load
            // completes, Hazard is null, so commands that use it would fail if run first.
            Hazard = await _memoryCache.GetStored<HazardPO>().ConfigureAwait(false);
		}

		/// <summary>
		/// Assesses the post control risk.
		/// </summary>
		/// <returns>The post control risk.</returns>
		private async Task AssessPostControlRisk()
		{
			// An empty list shows an alert instead of navigating, so the next screen is never
			// opened without at least one control.
			if (Hazard.ProposedControls.Any())
			{
				// The hazard is stored before navigating because the next screen takes its data
				// from the cache rather than from the navigation parameter.
				await _memoryCache.Store(Hazard);
				ShowViewModel<PostControlRiskAssessmentViewModel>(new NavigationParameter { Mode = _viewMode });
			}
			else
			{
				DisplayOkAlert(Strings.DialogNotEnoughtDataTitle, Strings.ProposedControlsMessageEmptyCollection, null);
			}
		}

		/// <summary>
		/// Proposes the new control.
		/// </summary>
		/// <returns>The new control.</returns>
		private async Task ProposeNewControl()
        {
            // A fresh control is stored before the screen opens in Create mode, so that screen has
            // an object to fill in rather than a leftover one.
            await _memoryCache.Store(new ProposedControlPO()).ConfigureAwait(false);
            ShowViewModel<AddProposedControlViewModel>(new NavigationParameter { Mode = ViewMode.Create });
		}

		/// <summary>
		/// Proposed control added action.
		/// </summary>
		/// <returns>The control added action.</returns>
		private async Task ProposedControlAddedAction()
		{
			ProposedControlPO control = await _memoryCache.GetStored<ProposedControlPO>();
			Hazard.ProposedControls.Add(control);
			RaisePropertyChanged(() => Hazard);
		}

		/// <summary>
		/// Proposeds the control edited action.
		/// </summary>
		/// <returns>The control edited action.</returns>
		private async Task ProposedControlEditedAction()
		{
			var control = await _memoryCache.GetStored<ProposedControlPO>();
			for (int i = 0; i < Hazard.ProposedControls.Count; i++)
			{
                // Controls are matched by Uid rather than by reference, because the control read
                // from the cache may be a different instance from the one in the list. If no Uid
                // matches, the list is left unchanged.
                if (Hazard.ProposedControls[i].Uid == control.Uid)
				{
					// Only the first control with a matching Uid is replaced, so a duplicate Uid
					// later in the list keeps its old value.
					Hazard.ProposedControls[i] = control;
					break;
				}
			}
			// The property changed event is raised for Hazard itself, so bindings re-read the
			// whole hazard after a replacement made inside its list.
			RaisePropertyChanged(() => Hazard);
		}
        #endregion
    }
}
