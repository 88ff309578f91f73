/*
 * Handles the back-to hint on the UI thread by finding the nearest page from the top whose binding
 * context has the hint's view model type. If no such page is found, nothing changes.
 */
using System.Linq;
using MvvmCross.Core.ViewModels;
using MvvmCross.Forms.Presenter.Core;
using MvvmCross.Forms.Presenter.Droid;
using RiskApp.Core.Infrastructure;
using RiskApp.Core.Infrastructure.PresentationHints;
using Xamarin.Forms;

namespace RiskApp.Droid
{
    /// <summary>
    /// Forms page presenter that also takes the app's BackToViewModelHint: the pages above that
    /// view model's page are closed, and their view models stop listening to messages.
    /// </summary>
    public class DroidPresenter : MvxFormsDroidPagePresenter
    {
        public DroidPresenter(MvxFormsApp mvxFormsApp) : base(mvxFormsApp)
        {
        }

        public override void ChangePresentation(MvxPresentationHint hint)
        {
            var backHint = hint as BackToViewModelHint;
            if (backHint == null)
            {
                base.ChangePresentation(hint);
                return;
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                var navigation = MvxFormsApp.MainPage.Navigation;
                var stack = navigation.NavigationStack.ToList();
                var target = stack.FindLastIndex(p => p.BindingContext?.GetType() == backHint.ViewModelType);
                if (target < 0)
                {
                    return;
                }

                // Pages above the target are walked from the top down, and every one is
                // unsubscribed. The top page is left for PopAsync, so the visible page leaves by a
                // normal pop. With the stack [A, B, C, D] and target B, C is removed and then D is
                // popped.
                for (var i = stack.Count - 1; i > target; i--)
                {
                    (stack[i].BindingContext as BaseViewModel)?.UnsubscribeFromMessenger();
                    if (i == stack.Count - 1) continue;
                    navigation.RemovePage(stack[i]);
                }
                if (stack.Count - 1 > target)
                {
                    navigation.PopAsync();
                }
            });
        }
    }
}
