namespace Loop.Core.Roster.Dto.CloudStaffModels
{
    public class ExpressInterestRequest
    {
    }

    public class ConfirmTimesheetRequest
    {
    }
}
