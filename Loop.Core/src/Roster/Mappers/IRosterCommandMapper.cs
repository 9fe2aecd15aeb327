/*
 * Declares two overloads that turn either a roster API command result or an employee access
 * command result into the same CommandResult<bool>.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Dto.EmployeeAccess;

namespace Loop.Core.Roster.Mappers
{
    public interface IRosterCommandMapper
    {
        CommandResult<bool> MapCommandResult(RosterApiCommandResult response);

        CommandResult<bool> MapCommandResult(EmployeeAccessCommandResult response);
    }
}
