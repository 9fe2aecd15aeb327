/*
 * Turns roster API and employee-access command responses into CommandResult<bool>. Success needs
 * Ok true and no non-blank error message, and the employee-access form also carries the exception
 * and changed entities.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.Base;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Dto.EmployeeAccess;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class RosterCommandMapper : IRosterCommandMapper
    {
        public CommandResult<bool> MapCommandResult(RosterApiCommandResult response)
        {
            return GetCommandResult(response);
        }

        public CommandResult<bool> MapCommandResult(Dto.EmployeeAccess.EmployeeAccessCommandResult response)
        {
            return GetCommandResult(response);
        }

        private static CommandResult<bool> GetCommandResult(RosterApiCommandResult response)
        {
            // Null entries and blank messages are dropped before counting errors.
            var errors = response?.Errors?
                .Where(x => !string.IsNullOrWhiteSpace(x?.Message))
                .Select(x => x.Message)
                .ToList();

            // Example: Ok true with only blank messages gives success and an empty list, while a
            // null response gives failure and a null list.
            return new CommandResult<bool>(response?.Ok == true && !(errors?.Any() ?? false), errors);
        }

        private static CommandResult<bool> GetCommandResult(EmployeeAccessCommandResult response)
        {
            var errors = response?.Errors?
                .Where(x => !string.IsNullOrWhiteSpace(x?.Message))
                .Select(x => x.Message)
                .ToList();

            var isSuccess = response?.Ok == true && !(errors?.Any() ?? false);
            var exception = response?.Exception;
            // Missing changed entities become an empty list, not null.
            var changedEntities = response?.ChangedEntities ?? new List<DomainEntityDto>();

            return new CommandResult<bool>(isSuccess, errors, exception, changedEntities);
        }
    }
}
