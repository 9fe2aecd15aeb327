/*
 * Joins a suggested group through the group service and, on success, drops it from the list the
 * screen shares and updates that screen's empty flag. Initialize must come first for the removal;
 * without it the join still happens but no list changes.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Groups;
using Loop.Framework.Core.Common;

namespace Loop.App.Models.Groups
{
    /// <inheritdoc />
    public class GroupSuggestionsModel : IGroupSuggestionsModel
    {
        private ObservableRangeCollection<ApiGroup> _suggestions;
        private BaseCollectionViewModel _owner;
        private readonly IGroupService _groupService;

        public GroupSuggestionsModel(IGroupService groupService)
        {
            _groupService = groupService;
        }

        public void Initialize(ObservableRangeCollection<ApiGroup> suggestions, BaseCollectionViewModel owner)
        {
            _suggestions = suggestions;
            _owner = owner;
        }

        /// <summary>
        /// Joins an open group; a joined group leaves the suggestions. A refusal (the server
        /// answering false) counts as a failure.
        /// </summary>
        public async Task<QueryResult<bool?>> AcceptSuggestionAsync(ApiGroup group, CancellationToken cancellationToken)
        {
            var result = await _groupService.JoinGroup(group.Id, string.Empty, cancellationToken);
            // Only an explicit false is refused: a successful answer of null passes on, and the
            // group is still removed.
            if (result.IsSuccess && result.Data == false)
            {
                return new QueryResult<bool?>(false, result.DataSource, "The group did not let the user join.", null);
            }

            if (result.IsSuccess && _suggestions != null)
            {
                // If the group is not in the list, FirstOrDefault gives null and Remove finds
                // nothing; only the first entry with that id goes.
                _suggestions.Remove(_suggestions.FirstOrDefault(x => x.Id == group.Id));
                if (_owner != null)
                {
                    // Recomputed from the list itself: with one suggestion left, joining it
                    // empties the list and IsEmpty becomes true.
                    _owner.IsEmpty = !_suggestions.Any();
                }
            }

            return result;
        }
    }
}
