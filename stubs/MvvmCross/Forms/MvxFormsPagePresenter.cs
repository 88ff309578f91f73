// Stand-in for MvvmCross Forms presenter (not served by a registry): Forms application and page navigation.
using System;
using System.Linq;
using System.Reflection;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using Xamarin.Forms;

namespace MvvmCross.Forms.Presenter.Core
{
    public class MvxFormsApp : Application
    {
    }

    /// <summary>
    /// Shows view model XxxViewModel in page XxxPage of the view model's assembly, on a
    /// NavigationPage that becomes the app's MainPage with the first page.
    /// </summary>
    public class MvxFormsPagePresenter : IMvxViewPresenter
    {
        public MvxFormsPagePresenter(MvxFormsApp mvxFormsApp)
        {
            MvxFormsApp = mvxFormsApp;
        }

        public MvxFormsApp MvxFormsApp { get; set; }

        public virtual void Show(MvxViewModelRequest request)
        {
            IMvxViewModel viewModel = LoadViewModel(request);
            ConstructorInfo pageConstructor = FindPageType(request.ViewModelType).GetConstructor(Type.EmptyTypes);
            Device.BeginInvokeOnMainThread(() =>
            {
                var page = (Page)pageConstructor.Invoke(BindingFlags.DoNotWrapExceptions, null, null, null);
                page.BindingContext = viewModel;
                if (MvxFormsApp.MainPage is NavigationPage navigationPage)
                {
                    navigationPage.PushAsync(page);
                }
                else
                {
                    MvxFormsApp.MainPage = new NavigationPage(page);
                }
            });
        }

        public virtual void Close(IMvxViewModel viewModel)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (!(MvxFormsApp.MainPage is NavigationPage navigationPage))
                {
                    return;
                }

                if (ReferenceEquals(navigationPage.CurrentPage.BindingContext, viewModel))
                {
                    navigationPage.PopAsync();
                    return;
                }

                Page page = navigationPage.Navigation.NavigationStack.FirstOrDefault(p => ReferenceEquals(p.BindingContext, viewModel));
                if (page != null && page != navigationPage.RootPage)
                {
                    navigationPage.Navigation.RemovePage(page);
                }
            });
        }

        public virtual void ChangePresentation(MvxPresentationHint hint)
        {
        }

        /// <summary>
        /// Builds the view model through the IoC, gives its Init the request's parameter, then starts it.
        /// </summary>
        protected virtual IMvxViewModel LoadViewModel(MvxViewModelRequest request)
        {
            var viewModel = (IMvxViewModel)Mvx.IocConstruct(request.ViewModelType);
            MethodInfo init = request.ViewModelType.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == "Init" && m.GetParameters().Length == 1);
            // Start follows Init directly, while the real view model loader also reloads any saved
            // state between Init and Start.
            init?.Invoke(viewModel, BindingFlags.DoNotWrapExceptions, null, new[] { request.Parameter }, null);
            viewModel.Start();
            return viewModel;
        }

        private static Type FindPageType(Type viewModelType)
        {
            string name = viewModelType.Name;
            string pageName = (name.EndsWith("ViewModel") ? name.Substring(0, name.Length - "ViewModel".Length) : name) + "Page";
            Type pageType = viewModelType.Assembly.GetTypes()
                .FirstOrDefault(t => t.Name == pageName && !t.IsAbstract && typeof(Page).IsAssignableFrom(t));
            if (pageType == null)
            {
                throw new InvalidOperationException("No page " + pageName + " for " + viewModelType.FullName);
            }

            return pageType;
        }
    }
}
