/*
 * Converts saved bank duty filter settings into the DutiesFilter request shape.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.BankDuties;

namespace Loop.Core.Roster.Mappers
{
    public interface IAvailableBankDutyFilterMapper
    {
        DutiesFilter MapFilterSettings(BankDutyFilterSettings filterSettings);
    }
}
