/*
 * Lets the user pick a post-control severity and likelihood for a hazard held in the memory cache,
 * then stores it back and announces acceptance. Init loads the hazard and keeps the view mode.
 * Each show command subscribes to PickerSelectionChanged, then ShowPicker opens the picker with a
 * new caller id and the serialized descriptions. A PickerClosed handler disposes that
 * subscription. AcceptRisk checks both values, alerting if one is missing, before storing the
 * hazard and publishing the view mode.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;

using RiskApp.Models.Models;
using RiskApp.Models.Models.RiskFactor;
using RiskApp.Models.Enums;
using RiskApp.Database.Cache;
using RiskApp.Core.Infrastructure;
using RiskApp.Core.Infrastructure.NavigationParameters;
using RiskApp.Core.Messages;
using Newtonsoft.Json;

namespace RiskApp.Core.ViewModels
{
	public class PostControlRiskAssessmentViewModel : BaseViewModel
	{
		/// <summary>
		/// Starts true. Only EnsureAllDataIsSet sets it false, when the post-control likelihood has
		/// no description.
		/// </summary>
		private bool _likelihoodIsSet = true;
		public bool LikelihoodIsSet
		{
			get { return _likelihoodIsSet; }
			set 
			{ 
				_likelihoodIsSet = value; 
				RaisePropertyChanged(() => LikelihoodIsSet);
			}
		}

		private bool _severityIsSet = true;
		public bool SeverityIsSet
		{
			get { return _severityIsSet; }
			set 
			{ 
				_severityIsSet = value; 
				RaisePropertyChanged(() => SeverityIsSet);
			}
		}

		private readonly IMemoryCache _memoryCache;
		private readonly IMvxMessenger _messenger;

		public PostControlRiskAssessmentViewModel(IMemoryCache memoryCache, IMvxMessenger messenger) : base(messenger)
		{
			_memoryCache = memoryCache;
			_messenger = messenger;
		}

		public IMvxCommand AcceptRiskCommand
		{
			get
			{
				return new MvxCommand(AcceptRisk);
			}
		}

		public IMvxCommand ShowSeveritiesCommand
		{
			get
			{
				return new MvxCommand(ShowSeveritiesAction);
			}
		}

		public IMvxCommand ShowLikehoodCommand
		{
			get
			{
				return new MvxCommand(ShowLikehoodAction);
			}
		}

		private HazardPO _hazard;

		public HazardPO Hazard
		{
			get
			{
				return _hazard;
			}

			set
			{
				_hazard = value;
				RaisePropertyChanged(() => Hazard);
			}
		}

		/// <summary>
		/// Updates both flags as a side effect, so each missing value can be shown separately. A
		/// null Hazard makes both false.
		/// </summary>
		private bool EnsureAllDataIsSet()
		{
			LikelihoodIsSet = !string.IsNullOrEmpty(Hazard?.PostControlLikelihood?.Description);
			SeverityIsSet = !string.IsNullOrEmpty(Hazard?.PostControlSeverity?.Description);

			return LikelihoodIsSet && SeverityIsSet;
		}

		private MvxSubscriptionToken _severityPickerToken;
		private MvxSubscriptionToken _likehoodPickerToken;

		private Guid _pickerId;
		private ViewMode _viewMode;
		private MvxSubscriptionToken _pickerClosedSubscriptionToken;

		private void ShowSeveritiesAction()
		{
			_severityPickerToken = _messenger.Subscribe<PickerSelectionChanged>(m =>
			{
				// First throws if no severity description equals the picked text. The picker items
				// are built from these same descriptions.
				Hazard.PostControlSeverity = RiskScoring.Severity.First(s => s.Description == m.Picked);
				RaisePropertyChanged(() => Hazard);
			});

			ShowPicker(RiskScoring.Severity.Select(s => s.Description).ToList());
		}

		private void ShowLikehoodAction()
		{
			_likehoodPickerToken = _messenger.Subscribe<PickerSelectionChanged>(m =>
			{
				Hazard.PostControlLikelihood = RiskScoring.Likelihood.First(l => l.Description == m.Picked);
				RaisePropertyChanged(() => Hazard);
			});

			ShowPicker(RiskScoring.Likelihood.Select(s => s.Description).ToList());
		}

		public async void Init(NavigationParameter parameters)
		{
			_viewMode = parameters.Mode;
			// With ConfigureAwait(false), the Hazard setter and its change notifications may run
			// off the calling context.
			Hazard = await _memoryCache.GetStored<HazardPO>().ConfigureAwait(false);
			RaisePropertyChanged(() => Hazard);
		}

		private void ShowPicker(IList<string> items)
		{
			// A new id is generated for every picker opening and passed as PickerCallerId.
			_pickerId = Guid.NewGuid();

			var pickerParams = new PickerViewModel.PickerNavigationParameters()
			{
				PickerCallerId = _pickerId,
				Items = JsonConvert.SerializeObject(items)
			};

			SubscribeToPickerClose();

			ShowViewModel<PickerViewModel>(pickerParams);
		}

		private void SubscribeToPickerClose()
		{
			_pickerClosedSubscriptionToken = _messenger.Subscribe<PickerClosed>((PickerClosed p) =>
			{
				// Disposes its own token and both selection tokens, so one close ends whichever
				// selection subscription was active.
				_pickerClosedSubscriptionToken?.Dispose();
				_severityPickerToken?.Dispose();
				_likehoodPickerToken?.Dispose();
			});
		}

		private async void AcceptRisk()
		{
			if (!EnsureAllDataIsSet())
			{
				DisplayOkAlert("Not Enought Data", "Pick both, severity and likelihood.", null);
				return;
			}

			// The store is awaited before publishing, so listeners that read the cache get the
			// updated hazard.
			await _memoryCache.Store(Hazard);
			_messenger.Publish(new PostControlRiskAcceptedMessage(this) { ViewMode = _viewMode });
		}
	}
}
