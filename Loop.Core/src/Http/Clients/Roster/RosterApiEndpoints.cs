/*
 * Holds the roster API endpoint names as constants, and only SettingsReferenceDataEndpoint carries
 * a leading slash.
 */
namespace Loop.Core.Http.Clients.Roster
{
    public class RosterApiEndpoints
    {
        public const string ReferenceDataEndpoint = "ReferenceData";
        public const string LoopRosteringEndpoint = "LoopRostering";
        public const string AllocateSolveZoEndpoint = "AllocateSolveZo";
        public const string AllocateSolveZoSearchEndpoint = "AllocateSolveZoSearch";
        public const string SettingsReferenceDataEndpoint = "/Settings";
    }
}
