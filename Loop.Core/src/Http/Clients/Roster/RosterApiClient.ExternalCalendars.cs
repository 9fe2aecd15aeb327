/*
 * Forwards external calendar commands and queries to the roster API under the externalcalendar
 * route. Add, edit and hide post their command object as the body, getall reads a list back, and
 * delete sends only the id as a query parameter. Each method hands its token straight to the
 * shared GET, POST or DELETE helper and keeps no state, so the calls need no set order.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http.Clients;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;

namespace Loop.Core.Http.Clients.Roster
{
    public partial class RosterApiClient
    {
		/// <summary>
		/// No result is returned. Errors depend on how the shared PostAsync helper reports them.
		/// </summary>
		public async Task AddExternalCalendar(AddExternalCalendarCommand command, CancellationToken? cancellationToken)
        {
            await PostAsync("externalcalendar/add", command, cancellationToken).ConfigureAwait(false);
        }

		public async Task EditExternalCalendar(EditExternalCalendarCommand command, CancellationToken? cancellationToken)
        {
            await PostAsync("externalcalendar/edit", command, cancellationToken).ConfigureAwait(false);
        }

        public async Task<List<ExternalCalendar>?> GetExternalCalendars(CancellationToken? cancellationToken)
        {
            // Whatever GetAsync returns, including null, is passed straight back to the caller.
            return await GetAsync<List<ExternalCalendar>>("externalcalendar/getall", cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The delete sends only the Id, as a query parameter, rather than a body.
        /// </summary>
        public async Task RemoveExternalCalendar(RemoveExternalCalendarCommand command, CancellationToken? cancellationToken)
        {
            // The dictionary holds only strings, so the Id is converted with ToString.
            var parameters = new Dictionary<string, string>
            {
                {"id", command.Id.ToString()}
            };
            await DeleteAsync("externalcalendar/delete", cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task HideExternalCalendars(HideExternalCalendarCommand command, CancellationToken? cancellationToken)
        {
            await PostAsync("externalcalendar/hide", command, cancellationToken).ConfigureAwait(false);
        }
    }
}
