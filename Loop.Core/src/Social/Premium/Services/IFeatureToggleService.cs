/*
 * Declares one query that fetches feature toggles as a FeatureTogglesResponseDto wrapped in a
 * QueryResult.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Premium.Dto.FeatureToggles;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Premium.Services
{
    public interface IFeatureToggleService
    {
        Task<QueryResult<FeatureTogglesResponseDto>> GetFeatureTogglesAsync(
            CancellationToken? cancellationToken = null);
    }
}
