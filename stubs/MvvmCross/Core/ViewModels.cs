// Stand-in for MvvmCross (not served by a registry): view models, navigation requests, application.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Core.ViewModels
{
    public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Raised on the caller's thread, while the real class by default dispatches the event
            // to the UI thread.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Navigation goes through the presenter registered as IMvxViewPresenter.
    /// </summary>
    public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
    {
        protected void ShowViewModel<TViewModel>(object parameter = null) where TViewModel : IMvxViewModel
        {
            // The real call flattens the parameter's properties into strings and rebuilds Init's
            // argument from them, rather than passing the object through.
            Mvx.Resolve<IMvxViewPresenter>().Show(new MvxViewModelRequest(typeof(TViewModel), parameter));
        }

        protected void Close(IMvxViewModel viewModel)
        {
            Mvx.Resolve<IMvxViewPresenter>().Close(viewModel);
        }

        protected void ChangePresentation(MvxPresentationHint hint)
        {
            Mvx.Resolve<IMvxViewPresenter>().ChangePresentation(hint);
        }
    }

    public interface IMvxViewModel
    {
        void Start();
    }

    public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
    {
        public virtual void Start()
        {
        }
    }

    public class MvxViewModelRequest
    {
        public MvxViewModelRequest(Type viewModelType, object parameter)
        {
            ViewModelType = viewModelType;
            Parameter = parameter;
        }

        public Type ViewModelType { get; }

        /// <summary>
        /// The object given to ShowViewModel, handed as it is to the view model's Init.
        /// </summary>
        public object Parameter { get; }
    }

    public abstract class MvxPresentationHint
    {
    }

    public interface IMvxAppStart
    {
        void Start(object hint = null);
    }

    public interface IMvxApplication
    {
        void LoadPlugins(IMvxPluginManager pluginManager);

        void Initialize();
    }

    public abstract class MvxApplication : IMvxApplication
    {
        public virtual void LoadPlugins(IMvxPluginManager pluginManager)
        {
        }

        public virtual void Initialize()
        {
        }
    }
}

namespace MvvmCross.Core.Views
{
    using MvvmCross.Core.ViewModels;

    public interface IMvxViewPresenter
    {
        void Show(MvxViewModelRequest request);

        void Close(IMvxViewModel viewModel);

        void ChangePresentation(MvxPresentationHint hint);
    }
}
