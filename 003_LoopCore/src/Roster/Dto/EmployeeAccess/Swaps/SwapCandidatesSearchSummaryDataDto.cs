namespace Loop.Core.Roster.Dto.EmployeeAccess.Swaps
{
    public class SwapCandidatesSearchSummaryDataDto
    {
    }

    public class PotentialSwapCandidateDto
    {
    }

    public class SwapFilterDetailsDataDto
    {
    }

    public class OrgUnitSwapsConfigurationDataDto
    {
    }

    public class ProposedSwapAssessmentsDto
    {
    }
}
