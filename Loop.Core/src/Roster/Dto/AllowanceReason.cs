/*
 * Pairs an allowance reason's numeric ID with its display name.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    public class AllowanceReason
    {

        public int Id { get; set; }

        public string Name { get; set; }

        public AllowanceReason()
        {
        }
    }
}
