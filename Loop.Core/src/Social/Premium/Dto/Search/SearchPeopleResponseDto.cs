/*
 * Wraps SearchablePersonDto matches with a HasMore flag and Code and Response status strings.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Premium.Dto.Search
{
    public class SearchPeopleResponseDto
    {
        public bool HasMore { get; set; }
        public List<SearchablePersonDto> People { get; set; }
        public string Code { get; set; }
        public string Response { get; set; }
    }
}
