/*
 * Declares reading the mute settings for a group id as a QueryResult, and posting a MuteSettings
 * value back, which returns a CommandResult carrying MuteSettings.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.MuteSettings
{
    public interface IMuteSettingsService
    {
        Task<QueryResult<Dto.MuteSettings>> GetMuteSettingsAsync(int groupId, CancellationToken? cancellationToken = null);
        Task<CommandResult<Dto.MuteSettings>> PostMuteSettingsAsync(Dto.MuteSettings settings, CancellationToken? cancellationToken = null);
    }
}
