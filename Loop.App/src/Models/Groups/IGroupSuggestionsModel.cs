using System.Threading;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Framework.Core.Common;

namespace Loop.App.Models.Groups
{
    /// <summary>
    /// The groups suggested to the user, shared with the screen that lists them: joining one takes
    /// it off the list.
    /// </summary>
    public interface IGroupSuggestionsModel
    {
        void Initialize(ObservableRangeCollection<ApiGroup> suggestions, BaseCollectionViewModel owner);

        Task<QueryResult<bool?>> AcceptSuggestionAsync(ApiGroup group, CancellationToken cancellationToken);
    }
}
