/*
 * Manages a user's external calendars through the roster API (list, add, edit, remove, hide) and
 * turns the events of enabled calendars into per-day duty entries. For events,
 * GetExternalCalendarsEventsAsync wraps the uncached path in a cache policy. The uncached path
 * lists the calendars, fetches each enabled one in parallel through the external calendar client,
 * and tags each fetched Calendar with its source model under the "externalCalendarProperties"
 * property. TransformEvents then expands the occurrences in range into per-day models.
 * TransformEvents reads that property, so each calendar it is given must have passed through
 * FetchExternalCalendarWithEvents first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Ical.Net;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using Ical.Net.Serialization;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.ExternalCalendar;

namespace Loop.Core.Roster.Services.Implementations
{
	public class ExternalCalendarService : IExternalCalendarService
	{
		private readonly IQueryHandler _queryHandler;
		private readonly ICommandHandler _commandHandler;
		private readonly Http.IRosterApiClient _rosterApiClient;
		private readonly Http.IExternalCalendarClient _externalCalendarClient;
		private readonly IExternalCalendarMapper _externalCalendarMapper;
		private readonly ICachePolicyProvider _cachePolicyProvider;

		public ExternalCalendarService(IQueryHandler queryHandler,
									   ICommandHandler commandHandler,
									   Http.IRosterApiClient rosterApiClient,
									   Http.IExternalCalendarClient externalCalendarClient,
									   IExternalCalendarMapper ExternalCalendarMapper,
									   ICachePolicyProvider cachePolicyProvider)
		{
			_queryHandler = queryHandler;
			_commandHandler = commandHandler;
			_rosterApiClient = rosterApiClient;
			_externalCalendarClient = externalCalendarClient;
			_externalCalendarMapper = ExternalCalendarMapper;
			_cachePolicyProvider = cachePolicyProvider;
		}

		/// <summary>
		/// Remote-only query whose response is mapped to models; a null token is replaced by
		/// CancellationToken.None, as in every roster API call here.
		/// </summary>
		public async Task<QueryResult<List<Loop.Core.Roster.Models.ExternalCalendar.ExternalCalendarModel>>> GetExternalCalendarsAsync(CancellationToken? cancellationToken = null)
		{
			return await _queryHandler.HandleRemoteQueryAsync(async () =>
			{
				var response = await _rosterApiClient.GetExternalCalendars(cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
				return _externalCalendarMapper.MapExternalCalendars(response);
			}).ConfigureAwait(false);
		}

		public async Task<CommandResult> AddExternalCalendarAsync(Loop.Core.Roster.Models.ExternalCalendar.ExternalCalendarModel calendar, CancellationToken? cancellationToken = null)
		{
			return await _commandHandler.HandleRemoteCommandAsync(async () =>
			{
				var command = _externalCalendarMapper.MapAddExternalCalendarCommand(calendar);
				await _rosterApiClient.AddExternalCalendar(command, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
			}).ConfigureAwait(false);
		}

		public async Task<CommandResult> EditExternalCalendarAsync(Loop.Core.Roster.Models.ExternalCalendar.ExternalCalendarModel calendar, CancellationToken? cancellationToken = null)
		{
			return await _commandHandler.HandleRemoteCommandAsync(async () =>
			{
				var command = _externalCalendarMapper.MapEditExternalCalendarCommand(calendar);
				await _rosterApiClient.EditExternalCalendar(command, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
			}).ConfigureAwait(false);
		}

		/// <summary>
		/// Results are cached under the ExternalCalendarsEvents policy for the range. With refresh set, the
		/// remote source is forced and any cached copy is ignored.
		/// </summary>
		public async Task<QueryResult<IEnumerable<DutyModel>>> GetExternalCalendarsEventsAsync(DateTime from, DateTime to, bool refresh = false, CancellationToken? cancellationToken = null)
		{
			// With refresh false the handler is asked for the local source first; true forces a
			// remote fetch under the same cache policy for this from/to range.
			return await _queryHandler.HandleAsync(async () =>
					{
						return await GetNonCachedExternalCalendarsEventsAsync(from, to, cancellationToken);

					},
					_cachePolicyProvider.ExternalCalendarsEvents(from, to),
					refresh ? DataSource.Remote : DataSource.Local).ConfigureAwait(false);
		}

		public async Task<IEnumerable<DutyModel>> GetNonCachedExternalCalendarsEventsAsync(DateTime from, DateTime to, CancellationToken? cancellationToken = null)
		{
			// A null or failed calendar listing yields an empty sequence instead of an error
			// result.
			var externalCalendars = await GetExternalCalendarsAsync();
			if (externalCalendars == null || externalCalendars.IsSuccess == false)
			{
				return Enumerable.Empty<DutyModel>();
			}

			// Disabled calendars are never fetched; the remaining fetches run concurrently and
			// WhenAll keeps their input order.
			var fetchCalendars = await Task.WhenAll(externalCalendars.Data
												 .Where(
													 calendar => calendar.Enabled)
												 .Select(
													 calendar => FetchExternalCalendarWithEvents(calendar, cancellationToken))
											 );

			// Null results from swallowed exceptions, failed results and empty data are dropped
			// before the per-calendar events are flattened; the query is lazy, so TransformEvents
			// runs each time the returned sequence is enumerated.
			var externalEvents = fetchCalendars.Where(calendar => calendar != null && calendar.Data != null && calendar.IsSuccess).Select(calendar => TransformEvents(calendar.Data, from, to)).SelectMany(events => events);

			return externalEvents;
		}

		public async Task<Loop.Core.RequestHandlers.QueryResult<Calendar>> FetchExternalCalendarWithEvents(Loop.Core.Roster.Models.ExternalCalendar.ExternalCalendarModel calendar, CancellationToken? cancellationToken = null)
		{
			// Any exception from the fetch becomes a null result, which the caller filters out, so
			// one broken calendar does not fail the whole event list.
			try
			{
				var result = await _queryHandler.HandleRemoteQueryAsync(async () =>
				{
					return await _externalCalendarClient.GetCalendar(calendar, cancellationToken);
				});

				if (result.IsSuccess && result.Data != null)
				{
					// Attaches the source model so TransformEvents can later read its Name and
					// Color from the Calendar alone.
					result.Data.AddProperty(new CalendarProperty("externalCalendarProperties", calendar));
				}

				return result;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public IEnumerable<ExternalCalendarEventDutyModel> TransformEvents(Calendar calendar, DateTime from, DateTime to)
		{
			// The as cast gives null if the stored value is not an ExternalCalendarModel.
			var calendarProperties = calendar.Properties["externalCalendarProperties"].Value as ExternalCalendarModel;
			// Occurrences are taken from the from date and stop before the to date.
			var occurrencies = calendar.GetOccurrences(new CalDateTime(from)).TakeWhileBefore(new CalDateTime(to));
			var externalCalendarEvents = new List<ExternalCalendarEventDutyModel>();

			foreach (var occurrence in occurrencies)
			{
				var calenderEvent = occurrence.Source as CalendarEvent;
				if (calenderEvent != null)
				{
					// Steps one day at a time from the occurrence start up to its effective end,
					// e.g. 09:00 Monday to 09:00 Wednesday visits Monday 09:00 and Tuesday 09:00.
					for (var startDate = occurrence.Period.StartTime.Value;
						 startDate < occurrence.Period.EffectiveEndTime.Value;
						 startDate = startDate.AddDays(1))
					{
						// Keeps the event's own time zone when it has one, so the check below
						// compares in the same zone as the event.
						CalDateTime dateTime = calenderEvent.Start.TzId == null
							? new CalDateTime(startDate)
							: new CalDateTime(startDate, calenderEvent.Start.TzId);

						// If it occurs on the start of this day
						if (calenderEvent.GetOccurrences(dateTime).TakeWhile(o => o.Period.StartTime <= dateTime).Any(o => o.Period.StartTime == dateTime))
						{
							// Adds one entry per started day of the event's duration: for 30
							// hours, entries for day 0 and day 1 are added (0 < 30h, 24h < 30h)
							// and the loop stops at 48h; a zero duration adds none.
							var duration = new TimeSpan();
							var eventDate = startDate;
							while (duration < calenderEvent.EffectiveDuration.ToTimeSpan(calenderEvent.Start))
							{
								externalCalendarEvents.Add(MapEvent(calenderEvent, calendarProperties, eventDate));
								duration = duration.Add(TimeSpan.FromDays(1));
								eventDate = eventDate.AddDays(1);
							}
						}
					}
				}
			}

			// The entries from all occurrences are sorted by their per-day StartDate.
			return externalCalendarEvents.OrderBy(calendarEvent => calendarEvent.StartDate);
		}

		/// <summary>
		/// StartDate is the per-day date passed in, while EndDate, StartTime and EndTime come from
		/// the event itself, so every day of a multi-day event shares them; times are formatted as
		/// 24-hour hh:mm from TimeOfDay.
		/// </summary>
		private ExternalCalendarEventDutyModel MapEvent(CalendarEvent calendarEvent, ExternalCalendarModel externalCalendarProperties, DateTime startDate)
		{
			return new ExternalCalendarEventDutyModel
			{
				ActivityName = calendarEvent?.Summary ?? null,
				StartDate = startDate,
				EndDate = calendarEvent.End.Value,
				StartTime = calendarEvent.Start.Value.TimeOfDay.ToString("hh\\:mm"),
				EndTime = calendarEvent.End.Value.TimeOfDay.ToString("hh\\:mm"),
				ExternalCalendarName = externalCalendarProperties.Name,
				Color = externalCalendarProperties.Color,
				RosterItemType = RosterItemType.ExternalCalendarEvent,
				OrderPriority = 2
			};
		}

		public async Task<CommandResult> RemoveExternalCalendarAsync(ExternalCalendarModel calendar, CancellationToken? cancellationToken = null)
		{
			return await _commandHandler.HandleRemoteCommandAsync(async () =>
			{
				var command = _externalCalendarMapper.MapRemoveExternalCalendarCommand(calendar);
				await _rosterApiClient.RemoveExternalCalendar(command, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
			}).ConfigureAwait(false);
		}

		/// <summary>
		/// All given calendars are mapped into a single hide command and sent in one API call.
		/// </summary>
		public async Task<CommandResult> HideExternalCalendarsAsync(List<ExternalCalendarModel> calendars, CancellationToken? cancellationToken = null)
		{
			return await _commandHandler.HandleRemoteCommandAsync(async () =>
			{
				var command = _externalCalendarMapper.MapHideExternalCalendarCommand(calendars);
				await _rosterApiClient.HideExternalCalendars(command, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
			}).ConfigureAwait(false);
		}
	}
}
