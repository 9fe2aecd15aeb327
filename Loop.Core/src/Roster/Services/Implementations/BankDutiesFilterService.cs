/*
 * Builds, caches and restores the user's bank duty filter settings. Defaults come from
 * DefaultSettings, with the end date widened by the roster setting for weeks to show and the grade
 * type options loaded from reference data. GetFilterSettingsAsync reads the cached copy, replaces
 * it with freshly saved defaults when any section is missing, and reloads grade type options when
 * they are empty. Grade type options are rebuilt from reference data while keeping the earlier
 * selections, so a user's ticked grades survive a reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Grades;
using static Loop.Core.Roster.Dto.Enum.SolveZoODataEnums;

namespace Loop.Core.Roster.Services.Implementations
{
	public class BankDutiesFilterService: IBankDutiesFilterService
	{
		private readonly ICacheService _cacheService;
		private readonly ILocalizationService _localizationService;
		private readonly IHealthRosterSettingsService _healthRosterSettingsService;
		private readonly ICachePolicyProvider _cachePolicyProvider;
		private readonly IHealthRosterReferenceDataService _healthRosterReferenceDataService;

		public BankDutiesFilterService(ICacheService cacheService,
			ILocalizationService localizationService,
			IHealthRosterReferenceDataService healthRosterReferenceDataService,
			IHealthRosterSettingsService healthRosterSettingsService,
			ICachePolicyProvider cachePolicyProvider)
		{
			_cacheService = cacheService;
			_localizationService = localizationService;
			_healthRosterReferenceDataService = healthRosterReferenceDataService;
			_healthRosterSettingsService = healthRosterSettingsService;
			_cachePolicyProvider = cachePolicyProvider;
		}

		/// <summary>
		/// Produces a new default settings object each call; it does not touch the cache, so
		/// callers that want it kept must save it.
		/// </summary>
		public async Task<BankDutyFilterSettings> GetDefaultSettingsAsync(Customer customer, CancellationToken? cancellationToken = null)
		{
			var settings = DefaultSettings();

			var result = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(customer, false, cancellationToken);
			var numberOfWeeks = result?.Data?.ViewBankShiftsNumberOfWeeksToDisplay?.SettingIntValue ?? 0;

			// The range is inclusive of both ends: 2 weeks gives StartDate plus 13 days, i.e. 14
			// days, and a missing or zero setting falls back to one week (plus 6 days).
			settings.EndDate = settings.StartDate.AddDays(7 * (numberOfWeeks == 0 ? 1 : numberOfWeeks) - 1);

			// The defaults are copied into DefaultStartDate and DefaultEndDate so a later reset of
			// the date range can return to them.
			settings.DefaultStartDate = settings.StartDate;
			settings.DefaultEndDate = settings.EndDate;

			// refresh is false here, so the grade types may come from the reference data service's
			// cache.
			settings.GradeType.Options = await GetGradeTypeFilterOptionsAsync(customer, false, settings.GradeType.Options, cancellationToken);

			return settings;
		}

		/// <summary>
		/// Returns the cached settings, but first replaces them with saved defaults when
		/// SettingsNeedReset finds them absent or incomplete.
		/// </summary>
		public async Task<BankDutyFilterSettings> GetFilterSettingsAsync(Customer customer, CancellationToken? cancellationToken = null)
		{
			var settings = await _cacheService.GetAsync<BankDutyFilterSettings>(_cachePolicyProvider.BankDutyFilterSettings().Key);

			if (SettingsNeedReset(settings))
			{
				settings = await GetDefaultSettingsAsync(customer, cancellationToken);
				await SaveFilterSettingsAsync(settings);
			}

			// A grade type section with null or no options is refilled with refresh set to true,
			// forcing the reference data to be fetched again rather than reusing a possibly empty
			// cached list.
			if ((settings?.GradeType != null && settings.GradeType?.Options == null) || settings?.GradeType?.Options.Any() == false)
			{
				var gradeTypeSetting = settings.GradeType;
				gradeTypeSetting.Options = await GetGradeTypeFilterOptionsAsync(customer, true, settings.GradeType.Options, cancellationToken);
			}

			return settings;
		}

		/// <summary>
		/// The cache key and lifetime both come from the same cache policy, so saved settings
		/// expire after that policy's time span.
		/// </summary>
		public async Task SaveFilterSettingsAsync(BankDutyFilterSettings settings)
		{
			var cacheBlob = _cachePolicyProvider.BankDutyFilterSettings();
			await _cacheService.AddAsync(cacheBlob.Key, settings, cacheBlob.ExpirationTimeSpan);
		}

		/// <summary>
		/// Clears both the settings and the cached grade types, so the next GetFilterSettingsAsync
		/// rebuilds defaults and refetches grade types.
		/// </summary>
		public async Task ClearFilterSettingsAsync()
		{
			await _cacheService.EmptyAsync(_cachePolicyProvider.BankDutyFilterSettings().Key);
			await _healthRosterReferenceDataService.ClearCachedGradeTypesAsync();
		}

		/// <summary>
		/// All filters start disabled, with a one-week date range from today and a full-day time
		/// range of 00:00 to 23:59.
		/// </summary>
		BankDutyFilterSettings DefaultSettings()
		{
			// Shift type options list every ShiftType name except Unknown. Each option's value is
			// the integer of the SolveZoShiftType with the same name, so Enum.Parse throws if a
			// name exists in one enum but not the other.
			var settings = new BankDutyFilterSettings
			{
				FiltersEnabled = false,
				DateRangeEnabled = false,
				TimeRangeEnabled = false,
				StartDate = DateTime.Today.Date,
				EndDate = DateTime.Today.Date.AddDays(6),
				ShiftTimeOption = new BankDutyShiftTimeOption
				{
					ShiftStartTime = TimeSpan.Zero,
					ShiftEndTime = new TimeSpan(23, 59, 0),
					ShiftStartTimeTitle = TimeSpan.Zero.ToString(@"hh\:mm"),
					ShiftEndTimeTitle = new TimeSpan(23, 59, 0).ToString(@"hh\:mm")
				},

				DaysOfWeek = new DaysOfWeekModel(DateTime.Now.Date),
				Unit = new BankDutyFilterSetting(BankDutyFilterSettingType.Unit),
				Site = new BankDutyFilterSetting(BankDutyFilterSettingType.Site),
				ShiftGrade = new BankDutyFilterSetting(BankDutyFilterSettingType.ShiftGrade),
				GradeType = new BankDutyFilterSetting(BankDutyFilterSettingType.GradeType),
				ShiftType = new BankDutyFilterSetting(BankDutyFilterSettingType.ShiftType)
				{
					Options = Enum.GetNames(typeof(ShiftType)).Where(x => x != ShiftType.Unknown.ToString()).Select(x => new BankDutyFilterOption(
						_localizationService.Translate(x),
						((int)Enum.Parse(typeof(SolveZoShiftType), x)).ToString())).ToList()
				},

				DutiesWithInterestExpressed = new BankDutyFilterSetting(BankDutyFilterSettingType.DutiesWithInterestExpressed)
				{
					Options = new List<BankDutyFilterOption>()
					{
						new BankDutyFilterOption(_localizationService.Translate("WithInterestExpressed"), YesNoEither.Yes.ToString()),
						new BankDutyFilterOption(_localizationService.Translate("WithoutInterestExpressed"), YesNoEither.No.ToString())
					}
				},
				PreferredPerson = new BankDutyFilterSetting(BankDutyFilterSettingType.PreferredPerson)
				{
					Options = new List<BankDutyFilterOption>()
					{
						new BankDutyFilterOption(_localizationService.Translate("YouAreThePreferredPerson"), YesNoEither.Yes.ToString())
					}
				},

				BlockDuties = new BankDutyFilterSetting(BankDutyFilterSettingType.BlockDuties)
				{
					Options = new List<BankDutyFilterOption>()
					{
						new BankDutyFilterOption(_localizationService.Translate("BlockOnly"), YesNoEither.Yes.ToString()),
						new BankDutyFilterOption(_localizationService.Translate("NonBlockOnly"), YesNoEither.No.ToString())
					}
				}
			};

			return settings;
		}

		/// <summary>
		/// Returns only grade types whose ValidTo is today or later, and an empty list when the
		/// service returns no data.
		/// </summary>
		async Task<IEnumerable<BankDutyFilterOption>> GetGradeTypeFilterOptionsAsync(Customer customer, bool refresh, IEnumerable<BankDutyFilterOption> options, CancellationToken? cancellationToken = null)
		{
			var result = await _healthRosterReferenceDataService.GetGradeTypesAsync(customer, refresh, cancellationToken);

			var gradeTypeOptions = result?.Data?.Where(x => x.ValidTo >= DateTime.Today.Date)?.Select(x =>
			{
				// An option stays selected only if the earlier list had an option with the same Id
				// that was selected. New or unselected grade types come back unselected.
				var selectedOption = options?.FirstOrDefault(o => o?.Id == x?.Id.ToString() && (o?.IsSelected ?? false));
				return new BankDutyFilterOption(GetGradeTypeTitle(x?.Name, x?.Description, x?.Code), x?.Id.ToString())
				{
					IsSelected = selectedOption != null
				};
			})?.ToList();

			if (gradeTypeOptions == null)
			{
				gradeTypeOptions = new List<BankDutyFilterOption>();
			}

			return gradeTypeOptions;
		}

		/// <summary>
		/// Any single missing section makes the whole object count as invalid, and it is then
		/// replaced with defaults, not patched.
		/// </summary>
		static bool SettingsNeedReset(BankDutyFilterSettings settings)
		{
			if (settings == null)
			{
				return true;
			}

			return settings.ShiftTimeOption == null 
				|| settings.DaysOfWeek == null
				|| settings.Site == null
				|| settings.Unit == null
				|| settings.ShiftGrade == null
				|| settings.GradeType == null
				|| settings.ShiftType == null
				|| settings.DutiesWithInterestExpressed == null
				|| settings.PreferredPerson == null
				|| settings.BlockDuties == null;
		}

		/// <summary>
		/// Picks the first usable label: name, then description, then code; whitespace counts as
		/// missing, so name " " and description "Nurse" give "Nurse".
		/// </summary>
		internal static string GetGradeTypeTitle(string name, string description, string code)
		{
			if (string.IsNullOrWhiteSpace(name))
			{
				if (string.IsNullOrWhiteSpace(description))
				{
					return code;
				}

				return description;
			}

			return name;
		}
	}
}
