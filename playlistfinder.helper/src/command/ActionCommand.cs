/*
 * Wraps an execute delegate and an optional can-execute predicate as a WPF command. Both methods
 * cast the object parameter from the binding to T before calling the delegate. The non-generic
 * ActionCommand fixes T to object, so any parameter passes through.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace playlistfinder.helper.command
{
    /// <summary>
    /// An <see cref="ICommand"/> whose delegates can be attached for <see cref="Execute(object)"/> and <see cref="CanExecute(object)"/>.
    /// </summary>
    /// <typeparam name="T">The type of object being passed around as the command target.</typeparam>
    public class ActionCommand<T> : ICommand
    {
        private readonly Predicate<T> canExecute;
        private readonly Action<T> execute;

        public ActionCommand(Action<T> execute)
            : this(execute, null)
        {
        }

        /// <summary>
        /// Creates a new command.
        /// </summary>
        public ActionCommand(Action<T> execute, Predicate<T> canExecute)
        {
            // execute is required; canExecute may be null, in which case CanExecute always returns
            // true.
            if (execute == null) throw new ArgumentNullException("execute");

            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>
        /// Wires CanExecuteChanged event 
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Handlers are attached to CommandManager.RequerySuggested, so WPF asks CanExecute
            // again whenever the command manager suggests a requery, and this class never raises
            // the event itself.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }


        /// <summary>
        /// determines if command can execute
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // A parameter that is not of type T throws InvalidCastException here and in Execute.
            return canExecute == null || canExecute((T)parameter);
        }

        /// <summary>
        /// Executes the commands Action
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            execute((T)parameter);
        }
    }

    /// <summary>
    /// A command whose sole purpose is to 
    /// relay its functionality to other
    /// objects by invoking delegates. The
    /// default return value for the CanExecute
    /// method is 'true'.
    /// </summary>
    public class ActionCommand : ActionCommand<object>
    {
        public ActionCommand(Action<object> execute)
            : base(execute)
        {
        }

        public ActionCommand(Action<object> execute, Predicate<object> canExecute)
            : base(execute, canExecute)
        {
        }

        // For delegates that need no parameter; a null one stays null, so the base checks hold.
        public ActionCommand(Action execute)
            : this(execute, null)
        {
        }

        public ActionCommand(Action execute, Func<bool> canExecute)
            : base(execute == null ? null : new Action<object>(_ => execute()),
                   canExecute == null ? null : new Predicate<object>(_ => canExecute()))
        {
        }
    }
}
