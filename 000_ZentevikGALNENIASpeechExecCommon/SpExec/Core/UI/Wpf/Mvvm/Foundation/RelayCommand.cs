/*
 * Wraps delegates as WPF commands: a plain one and one that takes a typed parameter. CanExecute is
 * true when no predicate was given, and otherwise returns the predicate's result. ListenOn ties
 * CanExecuteChanged to one property of an INotifyPropertyChanged source through CommandListener.
 * It returns the command, so the call can be chained onto construction.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Windows.Threading;

namespace SpExec.Core.UI.Wpf.Mvvm.Foundation
{
    /// <summary>
    /// A command running a delegate, enabled by an optional predicate.
    /// </summary>
    public partial class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The command parameter is ignored, and a null predicate means the command is always
        /// enabled.
        /// </summary>
        public bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public void Execute(object parameter) => _execute();

        /// <summary>
        /// Re-queries CanExecute, on the dispatcher, whenever the source raises the property.
        /// </summary>
        public RelayCommand ListenOn<T>(T source, Expression<Func<T, object>> property, Dispatcher dispatcher) where T : INotifyPropertyChanged
        {
            // The lambda captures this command, so the event's sender is the command itself.
            CommandListener.Listen(source, property, dispatcher, () => CanExecuteChanged?.Invoke(this, EventArgs.Empty));
            return this;
        }
    }

    /// <summary>
    /// A command running a delegate with its typed parameter, enabled by an optional predicate.
    /// </summary>
    public partial class RelayCommand<TParameter> : ICommand
    {
        private readonly Action<TParameter> _execute;
        private readonly Func<TParameter, bool> _canExecute;

        public RelayCommand(Action<TParameter> execute, Func<TParameter, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The parameter is cast to TParameter, so a parameter of another type throws
        /// InvalidCastException.
        /// </summary>
        public bool CanExecute(object parameter) => _canExecute == null || _canExecute((TParameter)parameter);

        public void Execute(object parameter) => _execute((TParameter)parameter);

        public RelayCommand<TParameter> ListenOn<T>(T source, Expression<Func<T, object>> property, Dispatcher dispatcher) where T : INotifyPropertyChanged
        {
            CommandListener.Listen(source, property, dispatcher, () => CanExecuteChanged?.Invoke(this, EventArgs.Empty));
            return this;
        }
    }

    internal static class CommandListener
    {
        internal static void Listen<T>(T source, Expression<Func<T, object>> property, Dispatcher dispatcher, Action raise) where T : INotifyPropertyChanged
        {
            // The name is resolved once, not on each event. The expression must be a plain member
            // access such as o => o.IsBusy; otherwise the cast in GetPropertyName throws.
            string name = ObservableObject.GetPropertyName(property);
            // The subscription lasts as long as the source does, and it keeps the command
            // reachable from the source.
            source.PropertyChanged += (sender, e) =>
            {
                // Other properties of the source are ignored. With a null dispatcher, or when
                // already on the dispatcher's thread, the event is raised at once; otherwise
                // BeginInvoke queues it without waiting.
                if (e.PropertyName != name)
                    return;
                // Changes raised from worker threads reach the buttons on their own thread.
                if (dispatcher != null && !dispatcher.CheckAccess())
                    dispatcher.BeginInvoke(raise);
                else
                    raise();
            };
        }
    }
}
