/*
 * Declares the JSON settings that the partial client's deserialization calls pass to
 * SafeJsonConvert.
 */
using System.Net.Http;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;

namespace Loop.Core.Http.Clients.Roster
{
    public partial class RosterApiClient : BaseApiClient, IRosterApiClient
    {
        public JsonSerializerSettings DeserializationSettings { get; }
    }
}
