/*
 * Holds one allowance rate's code and optional hour and unit limits; with no JsonProperty
 * attributes, the serializer uses these property names.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    public class AllowanceRate
    {

        public int Id { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Every limit is nullable, so a missing limit stays null, not zero.
        /// </summary>
        public decimal? MinHours { get; set; }

        public decimal? MinUnits { get; set; }

        public decimal? MaxHours { get; set; }

        public decimal? MaxUnits { get; set; }

        public bool? IsEnteredInUnits { get; set; }

        public AllowanceRate()
        {
        }
    }
}
