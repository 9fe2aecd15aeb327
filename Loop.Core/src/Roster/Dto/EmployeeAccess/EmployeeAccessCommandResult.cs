using System;
using System.Collections.Generic;
using Loop.Core.Roster.Dto.Base;

namespace Loop.Core.Roster.Dto.EmployeeAccess
{
    /// <summary>
    /// The envelope of every employee access proxy answer. Result is often a JSON text that is
    /// read a second time into the real type.
    /// </summary>
    public class EmployeeAccessResponse<T>
    {
        public T Result { get; set; }
    }

    /// <summary>
    /// The outcome of an employee access command: Ok, the error messages, an exception and the
    /// records that the command changed.
    /// </summary>
    public class EmployeeAccessCommandResult
    {
        public bool Ok { get; set; }
        public List<RosterApiResultErrorMessages> Errors { get; set; }
        public Exception Exception { get; set; }
        public List<DomainEntityDto> ChangedEntities { get; set; }
    }

    /// <summary>
    /// A record that a command changed: its entity name and its ID.
    /// </summary>
    public class DomainEntityDto
    {
        public int ID { get; set; }
        public string QualifiedEntityName { get; set; }
    }
}
