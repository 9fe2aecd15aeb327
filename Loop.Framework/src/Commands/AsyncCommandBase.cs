using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Loop.Framework.Commands
{
    /// <summary>
    /// Runs the task of a command, hands a fault to onException (or writes it to the error output),
    /// and raises CanExecuteChanged when an observed property changes.
    /// </summary>
    public abstract class AsyncCommandBase
    {
        private readonly Action<Exception> _onException;
        private readonly bool _continueOnCapturedContext;

        protected AsyncCommandBase(Action<Exception> onException, bool continueOnCapturedContext)
        {
            _onException = onException;
            _continueOnCapturedContext = continueOnCapturedContext;
        }

        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        protected async void Run(Func<Task> execute)
        {
            try
            {
                await execute().ConfigureAwait(_continueOnCapturedContext);
            }
            catch (Exception ex)
            {
                if (_onException == null)
                {
                    Console.Error.WriteLine($"Command failed: {ex}");
                }
                else
                {
                    _onException(ex);
                }
            }
        }

        /// <summary>
        /// Subscribes to PropertyChanged of the object that owns the property in the expression
        /// (such as () => CanNavigate) and raises CanExecuteChanged when that property changes.
        /// </summary>
        protected void Observe<TType>(Expression<Func<TType>> propertyExpression)
        {
            if (!(propertyExpression.Body is MemberExpression member)
                || !(Expression.Lambda(member.Expression).Compile().DynamicInvoke() is INotifyPropertyChanged owner))
            {
                throw new ArgumentException("The expression must name a property of an object that raises PropertyChanged.", nameof(propertyExpression));
            }

            var propertyName = member.Member.Name;
            owner.PropertyChanged += (sender, e) =>
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == propertyName)
                {
                    RaiseCanExecuteChanged();
                }
            };
        }

        protected static T ConvertParameter<T>(object parameter)
        {
            if (parameter is T typed)
            {
                return typed;
            }

            if (parameter is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(T)))
            {
                return (T)Convert.ChangeType(parameter, typeof(T));
            }

            return default;
        }
    }
}
