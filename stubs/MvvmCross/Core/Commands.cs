// Stand-in for MvvmCross (not served by a registry): commands for bindings.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace MvvmCross.Core.ViewModels
{
    public interface IMvxCommand : ICommand
    {
    }

    /// <summary>
    /// Always executable; Execute hands the binding's parameter to the action.
    /// </summary>
    public abstract class MvxCommandBase : IMvxCommand
    {
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// This is always true and CanExecuteChanged is never raised, unlike the real commands,
        /// which take a can-execute check.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public abstract void Execute(object parameter);

        protected static T Cast<T>(object parameter)
        {
            return parameter == null ? default(T) : (T)parameter;
        }
    }

    public class MvxCommand : MvxCommandBase
    {
        private readonly Action _execute;

        public MvxCommand(Action execute)
        {
            _execute = execute;
        }

        public override void Execute(object parameter)
        {
            _execute();
        }
    }

    public class MvxCommand<T> : MvxCommandBase
    {
        private readonly Action<T> _execute;

        public MvxCommand(Action<T> execute)
        {
            _execute = execute;
        }

        public override void Execute(object parameter)
        {
            _execute(Cast<T>(parameter));
        }
    }

    public class MvxAsyncCommand : MvxCommandBase
    {
        private readonly Func<Task> _execute;

        public MvxAsyncCommand(Func<Task> execute)
        {
            _execute = execute;
        }

        /// <summary>
        /// Runs may overlap here, while the real async command by default blocks execution while a
        /// run is pending.
        /// </summary>
        public override async void Execute(object parameter)
        {
            await _execute();
        }
    }

    public class MvxAsyncCommand<T> : MvxCommandBase
    {
        private readonly Func<T, Task> _execute;

        public MvxAsyncCommand(Func<T, Task> execute)
        {
            _execute = execute;
        }

        public override async void Execute(object parameter)
        {
            await _execute(Cast<T>(parameter));
        }
    }
}
