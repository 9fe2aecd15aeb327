namespace Loop.Core.Roster.Models.BankDuties
{
    public class BankDutyFilterSettings
    {
    }

    public class BankDutyFilterOption
    {
    }

    public class CancelDutyReason
    {
    }
}
