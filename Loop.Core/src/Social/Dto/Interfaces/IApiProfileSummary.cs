/*
 * Adds a ConnectionStatus to the profile preview contract.
 */
using Loop.Core.Social.Dto.Enum;

namespace Loop.Core.Social.Dto.Interfaces
{
    public interface IApiProfileSummary : IApiProfilePreview
    {
        ConnectionStatus ConnectionStatus { get; set; }

    }
}
