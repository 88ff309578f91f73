/*
 * Base page for Xamarin.Forms views that hides the navigation bar, binds the page's Navigation and
 * IsBusy to same-named properties of its binding context, and forwards lifecycle and back-button
 * events to a BaseViewModel context. On appearing it hands the view model its two alert methods as
 * delegates, and on disappearing it clears only the yes/no one.
 */
using System;
using RiskApp.Localization;
using Xamarin.Forms;

// ReSharper disable once CheckNamespace
namespace RiskApp.Core.Infrastructure
{
    public class BaseView : ContentPage
    {
        public BaseView()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            SetBinding(NavigationProperty, new Binding("Navigation"));
            SetBinding(IsBusyProperty, new Binding("IsBusy"));
        }

        private async void DisplayYesNoAlert(string title, string message, Action acceptedAction = null, Action canceledAction = null)
        {
            var response = await DisplayAlert(title, message, Strings.Yes, Strings.No);
            // If Yes is tapped but no accepted action was given, the else branch runs the canceled
            // action, if any.
            if (response && acceptedAction != null)
                acceptedAction();
            else
                canceledAction?.Invoke();
        }

        private async void DisplayOkAlert(string title, string message, Action okAction = null)
        {
            await DisplayAlert(title, message, Strings.OK);
            okAction?.Invoke();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (BindingContext != null && BindingContext is BaseViewModel)
            {
                var vm = (BaseViewModel) BindingContext;
                vm.OnViewAppearing();
                // These are set again on every appearance, so the view model's alerts open on the
                // page that appeared most recently.
                vm.DisplayYesNoAlert = DisplayYesNoAlert;
                vm.DisplayOkAlert = DisplayOkAlert;
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (BindingContext != null && BindingContext is BaseViewModel)
            {
                var vm = (BaseViewModel) BindingContext;
                vm.OnViewDisappearing();
                vm.DisplayYesNoAlert = null;
            }
        }
        protected override bool OnBackButtonPressed()
        {
            if (BindingContext != null && BindingContext is BaseViewModel)
            {
                var vm = (BaseViewModel)BindingContext;
                vm.OnBackButtonPressed();
            }
            // The view model is only notified, and the base result decides whether the back press
            // is handled.
            return base.OnBackButtonPressed();
        }
    }
}
