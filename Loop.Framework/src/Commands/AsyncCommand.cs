/*
 * Two commands run an asynchronous delegate through the base class's Run: one without a parameter,
 * one with a parameter of type T. A fault goes to onException or to the error output. With no
 * predicate, CanExecute is true. ObservesProperty ties CanExecuteChanged to a property and returns
 * the command for chaining.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Loop.Framework.Commands
{
    public class AsyncCommand : AsyncCommandBase, IAsyncCommand
    {
        private readonly Func<Task> _execute;
        private readonly Func<bool> _canExecute;

        public AsyncCommand(Func<Task> execute, Func<bool> canExecute = null, Action<Exception> onException = null, bool continueOnCapturedContext = false)
            : base(onException, continueOnCapturedContext)
        {
            // A null delegate is rejected when the command is built, not when it first runs.
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        /// <summary>
        /// The command parameter is ignored.
        /// </summary>
        public bool CanExecute(object parameter) => _canExecute?.Invoke() ?? true;

        public void Execute(object parameter) => Run(_execute);

        public AsyncCommand ObservesProperty<TType>(Expression<Func<TType>> propertyExpression)
        {
            Observe(propertyExpression);
            return this;
        }
    }

    public class AsyncCommand<T> : AsyncCommandBase, IAsyncCommand<T>
    {
        private readonly Func<T, Task> _execute;
        private readonly Func<T, bool> _canExecute;

        public AsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, Action<Exception> onException = null, bool continueOnCapturedContext = false)
            : base(onException, continueOnCapturedContext)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        /// <summary>
        /// A T is used as it is, an IConvertible value is converted when T is convertible, and
        /// anything else becomes default(T). For example, "5" with T int gives 5, and null gives 0.
        /// </summary>
        public bool CanExecute(object parameter) => _canExecute?.Invoke(ConvertParameter<T>(parameter)) ?? true;

        /// <summary>
        /// Conversion happens inside the delegate, so a failure such as "abc" to int is caught by
        /// Run instead of being thrown from Execute.
        /// </summary>
        public void Execute(object parameter) => Run(() => _execute(ConvertParameter<T>(parameter)));

        public AsyncCommand<T> ObservesProperty<TType>(Expression<Func<TType>> propertyExpression)
        {
            Observe(propertyExpression);
            return this;
        }
    }
}
