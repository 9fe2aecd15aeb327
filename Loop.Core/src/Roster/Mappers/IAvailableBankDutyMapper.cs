/*
 * Builds outgoing command DTOs for acting on a bank duty. Booking, expressing interest and
 * withdrawing interest each have a single-duty form and a block-duty form, and there is also
 * cancellation with a reason.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Duties;
using System.Collections.Generic;

namespace Loop.Core.Roster.Mappers
{
    public interface IAvailableBankDutyMapper
    {
        BookDutyCommandDto MapBookBankDutyCommand(BankDuty bankDuty);
        ExpressInterestCommandDto MapExpressInterestCommand(BankDuty bankDuty);
        BookBlockBankDutyCommandDto MapBookBlockDutyCommand(BankDuty bankDuty);
        ExpressInterestForBlockDutyCommandDto MapExpressInterestBlockDutyCommand(BankDuty bankDuty);
        RemoveExpressInterestCommandDto MapRemoveExpressInterestCommand(BankDuty bankDuty);
        RemoveExpressInterestForBlockDutyCommandDto MapRemoveExpressInterestBlockDutyCommand(BankDuty bankDuty);
        /// <summary>
        /// Unlike the other methods, cancellation starts from a DutyModel rather than a BankDuty
        /// and also needs a CancelDutyReason.
        /// </summary>
        CancelDutyAssignmentWithReasonCommandDto MapCancelDutyCommand(DutyModel bankDuty, CancelDutyReason cancelDutyReason);
        IEnumerable<Models.UnitPreferences.UnitPreferenceModel> MapUnitPreferences(IEnumerable<Dto.EmployeeAccess.UnitPreferencesDto> unitPreferences);
    }
}
