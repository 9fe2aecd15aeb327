using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Roster.Models.CloudStaff;

namespace Loop.Core.Roster.Services
{
    /// <summary>
    /// Cloud staff preferences
    /// </summary>
    public interface ICloudStaffFilterService
    {
        /// <summary>
        /// Save cloud staff preference
        /// </summary>
        /// <param name="organisation"></param>
        /// <returns></returns>
        Task SaveCloudPreferencesAsync(List<Organisation> organisation);

        /// <summary>
        /// Clear filter preferences
        /// </summary>
        /// <returns></returns>
        Task ClearFilterSettingsAsync();

        /// <summary>
        /// Get cloud staff organisation preferences
        /// </summary>
        /// <returns></returns>
        Task<List<Organisation>> GetCloudPreferencesAsync();

        /// <summary>
        /// Get cloud staff refresh state
        /// </summary>
        /// <returns></returns>
        Task<bool> GetCloudStaffRefreshStateAsync();

        /// <summary>
        /// Save cloud staff refresh state
        /// </summary>
        /// <param name="needsRefresh"></param>
        /// <returns></returns>
        Task SaveCloudStaffRefreshStateAsync(bool needsRefresh);
    }
}
