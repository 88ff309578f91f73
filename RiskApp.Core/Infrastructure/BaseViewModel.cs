/*
 * Base view model that tracks messenger subscriptions and disposes them whenever it leaves the
 * screen, whether by the back button, an explicit close, or a return to an earlier view model
 * through a presentation hint. It also exposes a bindable busy flag and alert delegates for the
 * view to fill in.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using System;
using System.Collections.Generic;
using RiskApp.Core.Infrastructure.PresentationHints;
using Xamarin.Forms;

namespace RiskApp.Core.Infrastructure
{
    public abstract class BaseViewModel : MvxViewModel
    {
        private readonly IMvxMessenger _messenger;

        public DisplayYesNoAlertDelegate DisplayYesNoAlert;
        public DisplayOkAlertDelegate DisplayOkAlert;

        private bool _isBusy;
        /// <summary>
        /// Holds every token from SubscribeToMessenger so UnsubscribeFromMessenger can dispose them
        /// together.
        /// </summary>
        private readonly IList<MvxSubscriptionToken> _registeredTokens = new List<MvxSubscriptionToken>();

        protected BaseViewModel(IMvxMessenger messenger)
        {
            _messenger = messenger;
            // Back runs the overridable hook first, then Close; both unsubscribe, and the second
            // pass finds an empty list.
            BackButtonCommand = new MvxCommand(() =>
                                               {
                                                   OnBackButtonPressed();
                                                   Close();
                                               });
        }

        public IMvxCommand BackButtonCommand { get; set; }

        public INavigation Navigation { get; set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { SetProperty(ref _isBusy, value); }
        }

        protected void SubscribeToMessenger<T>(Action<T> action) where T : MvxMessage
        {
            // The messenger keeps only a weak reference to the action, and the stored token lets
            // the subscription be ended explicitly.
            MvxSubscriptionToken token = _messenger.Subscribe(action, MvxReference.Weak);
            _registeredTokens.Add(token);
        }

        public virtual void OnViewAppearing()
        {
        }

        public virtual void OnViewDisappearing()
        {
        }

        public virtual void OnBackButtonPressed()
        {
            UnsubscribeFromMessenger();
        }

        public virtual void Close()
        {
            UnsubscribeFromMessenger();
            Close(this);
        }

        public virtual void ReturnToViewModel<T>() where T : BaseViewModel
        {
            UnsubscribeFromMessenger();
            ChangePresentation(new BackToViewModelHint<T>());
        }

        public void UnsubscribeFromMessenger()
        {
            foreach (MvxSubscriptionToken token in _registeredTokens)
            {
                token.Dispose();
            }

            // Clearing makes a repeated call a no-op instead of disposing the same tokens twice.
            _registeredTokens.Clear();
        }
    }
}
