/*
 * Runs commands passed in as delegates and turns their outcome into CommandResult objects, so
 * callers check IsSuccess and Errors instead of catching exceptions. The two remote variants check
 * connectivity first, then await the delegate and map a fixed set of network, API, cancellation
 * and timeout exceptions to messages; any other exception type passes through to the caller. The
 * two local variants skip the connectivity check and turn every exception into a failed result.
 * Every caught exception ends in FailedResult, which appends the message and stores the exception.
 * The FromResult overloads copy a result's errors and exception into another result shape.
 */
namespace Loop.Core.RequestHandlers
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Loop.Core.Abstractions;
    using Loop.Core.Exceptions;
    using Microsoft.Rest;

    public class CommandHandler: ICommandHandler
    {
        /// <summary>
        /// Translated once in the constructor and reused for every API failure whose exception
        /// carries no usable text.
        /// </summary>
        private readonly string _apiUnknownErrorMessage;
        private readonly IConnectivityService _connectivityService;
        private readonly ILocalizationService _localizationService;

        public CommandHandler(IConnectivityService connectivityService, ILocalizationService localizationService)
        {
            _connectivityService = connectivityService;
            _localizationService = localizationService;

            _apiUnknownErrorMessage = localizationService.Translate("RestApiUnknownErrorMessage");
        }

        /// <summary>
        /// Success is never set here: CommandResult&lt;T&gt; reports success while it has no errors
        /// and no exception, or, when Data carries its own status, whatever that status says, so
        /// assigning Data is enough.
        /// </summary>
        public async Task<CommandResult<T>> HandleRemoteCommandAsync<T>(Func<Task<T>> request)
        {
            CommandResult<T> result = new CommandResult<T>();

            try
            {
                // The check sits inside the try so the thrown exception reaches the
                // NetworkUnavailableException handler below and becomes a translated failure
                // instead of escaping; when offline the delegate is never invoked.
                if (!_connectivityService.IsInternetAvailable)
                {
                    throw new NetworkUnavailableException();
                }

                var response = await request().ConfigureAwait(false);

                result.Data = response;
            }
            catch (InvalidCustomerException invalidCustomerException)
            {
                return FailedResult(result, "Invalid customer, must not be null!", invalidCustomerException);
            }
            catch (RestApiException restApiException)
            {
                // The exception's Message is used only when its Content is non-blank; an empty
                // response body gives the generic translated message instead.
                var errorMessage = !string.IsNullOrWhiteSpace(restApiException.Content) ? restApiException.Message : _apiUnknownErrorMessage;

                return FailedResult(result, errorMessage, restApiException);
            }
            catch (HttpRequestException httpRequestException)
            {
                // Blank messages fall back to the generic text, and the same rule applies to
                // HttpOperationException below.
                var errorMessage = !string.IsNullOrWhiteSpace(httpRequestException.Message) ? httpRequestException.Message : _apiUnknownErrorMessage;

                return FailedResult(result, errorMessage, httpRequestException);
            }
            catch (HttpOperationException httpOperationException)
            {
                var errorMessage = !string.IsNullOrWhiteSpace(httpOperationException.Message) ? httpOperationException.Message : _apiUnknownErrorMessage;
                
                return FailedResult(result, errorMessage, httpOperationException);
            }
            catch (TaskCanceledException cancelException)
            {
                // TaskCanceledException derives from OperationCanceledException, so this handler
                // must stay above the next one; in the reverse order the base handler would catch
                // both and the code would not compile.
                return FailedResult(result, "A task was canceled", cancelException);
            }
            catch (OperationCanceledException cancelException)
            {
                return FailedResult(result, "An operation was canceled", cancelException);
            }
            catch (TimeoutException timeoutException)
            {
                return FailedResult(result, "Timed out", timeoutException);
            }
            catch (NetworkUnavailableException networkUnavailableException)
            {
                // The offline message is translated at the moment of failure, unlike the
                // unknown-error text that is cached at construction.
                var errorMessage = _localizationService.Translate("NoInternetConnectionAvailableErrorMessage");

                return FailedResult(result, errorMessage, networkUnavailableException);
            }

            return result;
        }

        /// <summary>
        /// The non-generic CommandResult has a settable IsSuccess that starts false, so it must be
        /// set to true after the awaited request completes; otherwise a command that ran fine would
        /// read as failed.
        /// </summary>
        public async Task<CommandResult> HandleRemoteCommandAsync(Func<Task> request)
        {
            CommandResult result = new CommandResult();

            try
            {
                if (!_connectivityService.IsInternetAvailable)
                {
                    throw new NetworkUnavailableException();
                }
               
                await request().ConfigureAwait(false);
                
                result.IsSuccess = true;
            }
            catch (InvalidCustomerException invalidCustomerException)
            {
                return FailedResult(result, "Invalid customer, must not be null!", invalidCustomerException);
            }
            catch (RestApiException restApiException)
            {
                var errorMessage = !string.IsNullOrWhiteSpace(restApiException.Content) ? restApiException.Message : _apiUnknownErrorMessage;

                return FailedResult(result, errorMessage, restApiException);
            }
            catch (HttpRequestException httpRequestException)
            {
                var errorMessage = !string.IsNullOrWhiteSpace(httpRequestException.Message) ? httpRequestException.Message : _apiUnknownErrorMessage;
                return FailedResult(result, errorMessage, httpRequestException);
            }
            catch (HttpOperationException httpOperationException)
            {
                var errorMessage = !string.IsNullOrWhiteSpace(httpOperationException.Message) ? httpOperationException.Message : _apiUnknownErrorMessage;
                return FailedResult(result, errorMessage, httpOperationException);
            }
            catch (TaskCanceledException cancelException)
            {
                return FailedResult(result, "A task was canceled", cancelException);
            }
            catch (OperationCanceledException cancelException)
            {
                return FailedResult(result, "An operation was canceled", cancelException);
            }
            catch (TimeoutException timeoutException)
            {
                return FailedResult(result, "Timed out", timeoutException);
            }
            catch (NetworkUnavailableException networkUnavailableException)
            {
                var errorMessage = _localizationService.Translate("NoInternetConnectionAvailableErrorMessage");

                return FailedResult(result, errorMessage, networkUnavailableException);
            }
            return result;
        }
        
        /// <summary>
        /// A null delegate gives a null result rather than a failed one, so callers must null-check
        /// before reading IsSuccess.
        /// </summary>
        public async Task<CommandResult<T>> HandleLocalCommandAsync<T>(Func<Task<T>> request)
        {
            if (request == null)
            {
                return null;
            }

            CommandResult<T> result = new CommandResult<T>();

            try
            {
                var response = await request().ConfigureAwait(false);
                
                result.Data = response;
            }
            catch (TaskCanceledException cancelException)
            {
                return FailedResult(result, "A task was canceled", cancelException);
            }
            catch (OperationCanceledException cancelException)
            {
                return FailedResult(result, "An operation was canceled", cancelException);
            }
            catch (Exception exception)
            {
                // Any other exception, wherever it comes from, is reported with this fixed text;
                // the two cancellation types keep their own messages only because their handlers
                // are matched first.
                return FailedResult(result, "Fatal database error", exception);
            }

            return result;
        }

        /// <summary>
        /// Same rules as the generic local handler, with IsSuccess set explicitly as in the
        /// non-generic remote form.
        /// </summary>
        public async Task<CommandResult> HandleLocalCommandAsync(Func<Task> request)
        {
            if (request == null)
            {
                return null;
            }

            CommandResult result = new CommandResult();

            try
            {
                await request().ConfigureAwait(false);

                result.IsSuccess = true;
            }
            catch (TaskCanceledException cancelException)
            {
                return FailedResult(result, "A task was canceled", cancelException);
            }
            catch (OperationCanceledException cancelException)
            {
                return FailedResult(result, "An operation was canceled", cancelException);
            }
            catch (Exception exception)
            {
                return FailedResult(result, "Fatal database error", exception);
            }

            return result;
        }

        /// <summary>
        /// Only failure details are copied, and Data is never converted, so it stays default(TTo).
        /// A successful source therefore gives an empty result with no errors or exception. Because
        /// result.Errors also yields the source Data's own errors, those are carried over as well.
        /// </summary>
        public CommandResult<TTo> FromResult<TFrom, TTo>(CommandResult<TFrom> result)
        {
            CommandResult<TTo> commandResult = new CommandResult<TTo>();
            if (!result.IsSuccess)
            {
                commandResult.Exception = result.Exception;
                commandResult.AddErrorMessages(result.Errors);
            }

            return commandResult;
        }

        public CommandResult<T> FromResult<T>(T data)
        {
            return new CommandResult<T>
            {
                Data = data
            };
        }

        /// <summary>
        /// Tolerates null: a null input gives a failed result with an empty error list and no
        /// exception. Otherwise the errors, the exception and the computed IsSuccess of the generic
        /// result are copied.
        /// </summary>
        public CommandResult FromResult<T>(CommandResult<T> commandResult)
        {
            return new CommandResult(commandResult?.Errors ?? new System.Collections.Generic.List<string>(), commandResult?.Exception)
            {
                IsSuccess = commandResult?.IsSuccess ?? false
            };
        }

        /// <summary>
        /// Appends to the existing result; the null branch builds a fresh one instead. For bool and
        /// int payloads Data is reset to false or 0. For example, a
        /// HandleRemoteCommandAsync&lt;bool&gt; that times out returns Data false, Errors ["Timed
        /// out"] and IsSuccess false.
        /// </summary>
        private static CommandResult<T> FailedResult<T>(CommandResult<T> result, string message, Exception exception)
        {
            if (result == null)
            {
                return new CommandResult<T>(message, exception);
            }

            if (typeof(T) == typeof(bool))
            {
                result.Data = (T) (object) false;
            }

            if (typeof(T) == typeof(int))
            {
                result.Data = (T) (object) 0;
            }

            result.AddErrorMessage(message);
            result.Exception = exception;

            return result;
        }

        /// <summary>
        /// Non-generic counterpart; IsSuccess is set to false explicitly because this type does not
        /// derive it from its errors.
        /// </summary>
        private static CommandResult FailedResult(CommandResult result, string message, Exception exception)
        {
            if (result == null)
            {
                return new CommandResult(message, exception)
                {
                    IsSuccess = false
                };
            }

            result.AddErrorMessage(message);
            result.Exception = exception;
            result.IsSuccess = false;

            return result;
        }
    }
}
