/*
 * Result types returned by the command and query handlers, each collecting error messages and an
 * optional exception alongside a success flag. CommandResult has a settable IsSuccess, while
 * CommandResult<T> derives success and errors from its own state and, when Data itself implements
 * the status or result interface, from the Data object, so nested results combine.
 * CommandResult<T> can also carry changed domain entities and look up an entity's ID by name.
 */
namespace Loop.Core.RequestHandlers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class CommandResult: ISolveZoStatusResult, ISolveZoResult
    {
        private readonly List<string> _errors;
        
        public CommandResult()
        {
            _errors = new List<string>();
        }

        public CommandResult(string errorMessage, Exception exception)
        {
            _errors = new List<string>();
            AddErrorMessage(errorMessage);
            Exception = exception;
        }

        public CommandResult(IEnumerable<string> errorMessages, Exception exception)
        {
            _errors = new List<string>();
            AddErrorMessages(errorMessages);
            Exception = exception;
        }
        public bool IsSuccess { get; set; }

        public IEnumerable<string> Errors => _errors;

        public Exception Exception { get; set; }
        
        /// <summary>
        /// Null or blank messages are dropped here, unlike CommandResult&lt;T&gt;.AddErrorMessage,
        /// which adds any value.
        /// </summary>
        public void AddErrorMessage(string errorMessage)
        {
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                _errors.Add(errorMessage);
            }
        }

        /// <summary>
        /// No filtering: blank entries in the sequence are kept, and a null sequence is ignored.
        /// </summary>
        public void AddErrorMessages(IEnumerable<string> errorMessages)
        {
            if (errorMessages != null)
            {
                _errors.AddRange(errorMessages);
            }
        }
    }

    public class CommandResult<T>: ISolveZoStatusResult, ISolveZoResult
    {
        private readonly List<string> _errors;
        
        public CommandResult()
        {
            _errors = new List<string>();
        }
        
        /// <summary>
        /// For bool and int, Data is set explicitly to false or 0, so a failed result built here
        /// carries a definite value.
        /// </summary>
        public CommandResult(string errorMessage, Exception exception)
        {
            if (typeof(T) == typeof(bool))
            {
                Data = (T)(object)false;
            }
            if (typeof(T) == typeof(int))
            {
                Data = (T)(object)0;
            }

            _errors = new List<string>();
            AddErrorMessage(errorMessage);
            Exception = exception;
        }
        
        public CommandResult(T data, string errorMessage, Exception exception)
        {
            Data = data;
            _errors = new List<string>();
            AddErrorMessage(errorMessage);
            Exception = exception;
        }

        public CommandResult(T data, IEnumerable<string>? errorMessages)
        {
            Data = data;
            _errors = new List<string>();
            AddErrorMessages(errorMessages);
        }

        public CommandResult(T data, IEnumerable<string>? errorMessages, Exception? exception)
        {
            Data = data;
            _errors = new List<string>();
            AddErrorMessages(errorMessages);
            Exception = exception;
        }

        public CommandResult(T data, IEnumerable<string>? errorMessages, Exception? exception, IEnumerable<Roster.Dto.EmployeeAccess.DomainEntityDto> changedEntities)
        {
            Data = data;
            _errors = new List<string>();
            AddErrorMessages(errorMessages);
            Exception = exception;
            ChangedEntities = changedEntities;
        }

        public T Data { get; set; }

        /// <summary>
        /// When Data reports its own status, that status alone decides, and this result's errors
        /// and Exception are ignored; for example, a result holding an exception but wrapping a
        /// successful inner CommandResult still reads as successful. Otherwise success means no
        /// errors and no exception.
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                if (this.Data is ISolveZoStatusResult statusResult)
                {
                    return statusResult.IsSuccess;
                }

                return !Errors.Any() && Exception == null;
            }
        }
        
        /// <summary>
        /// This result's own errors come first, followed by Data's errors when Data implements
        /// ISolveZoResult. The sequence is rebuilt on each read, so errors later added to Data
        /// still appear.
        /// </summary>
        public IEnumerable<string> Errors
        {
            get
            {
                IEnumerable<string> retVal = _errors.AsEnumerable();

                if (Data is Loop.Core.RequestHandlers.ISolveZoResult mepResult)
                {
                    if(mepResult?.Errors != null)
                    {
                        retVal = retVal?.Concat(mepResult.Errors);
                    }
                }

                return retVal;
            }
        }

        public IEnumerable<Roster.Dto.EmployeeAccess.DomainEntityDto> ChangedEntities { get; set; }

        public Exception Exception { get; set; }
        
        /// <summary>
        /// Adds the message even when it is null or blank, and such an entry still makes IsSuccess
        /// false.
        /// </summary>
        public void AddErrorMessage(string errorMessage)
        {
            _errors.Add(errorMessage);
        }
        
        public void AddErrorMessages(IEnumerable<string> errorMessages)
        {
            if (errorMessages != null)
            {
                _errors.AddRange(errorMessages);
            }
        }
        
        /// <summary>
        /// Returns the ID of the first changed entity whose QualifiedEntityName equals the
        /// argument, or null when none matches; the cast to int? is what makes a miss give null
        /// rather than 0. ChangedEntities must be set first, since Where throws on a null source.
        /// </summary>
        public int? GetDomainEntityId(string entityName)
        {
            return ChangedEntities.Where(x => x.QualifiedEntityName == entityName)
                .Select(x => (int?) x.ID).FirstOrDefault();             
        }
    }
}
