/*
 * Edits a group's mute schedule: flags for muting weekdays and weekends, plus a weekday start and
 * end time. Navigating in with a non-zero SelectedGroupId loads the saved settings and copies them
 * into the bound properties. The two time-picker commands push picked times through the same
 * setters, which rerun the start-before-end check each time. Save refuses to post while that check
 * fails and weekdays are muted. Otherwise it posts the full settings with the current UTC offset
 * and navigates back on success.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Utilities;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Command = Xamarin.Forms.Command;

namespace Loop.App.ViewModels.Groups
{
    public class MuteSettingsViewModel : BaseValidationViewModel
    {
        private readonly Loop.Core.Social.MuteSettings.IMuteSettingsService _muteSettingsService;
        /// <summary>
        /// Translated once in the constructor and reused both as the validation error text and as
        /// the message shown when saving is refused.
        /// </summary>
        private readonly string _timeValidationMessage;
        private int _groupId;
        private bool _areWeekdaysMuted;
        private bool _areWeekendsMuted;
        private TimeSpan _startTimeWeekDay;
        private TimeSpan _endTimeWeekDay;
        private MuteSettings _settings;
        private IAsyncCommand _saveCommand;
        
        public MuteSettingsViewModel(INavigationService navigationService, 
            ILocalizationService localizationService, 
            IConnectivityService connectivityService, 
            ICancellationTokenManager cancellationTokenManager, Loop.Core.Social.MuteSettings.IMuteSettingsService muteSettingsService) : base(navigationService, 
            localizationService, 
            connectivityService,
            cancellationTokenManager)
        {
            _muteSettingsService = muteSettingsService;
            // The names registered here must match the strings passed to GetCancellationToken in
            // the load and save methods.
            CancellationTokenManager.AddCancellationTokens($"{nameof(GetMuteSettingsAsync)}",
                $"{nameof(UpdateSettingsAsync)}");
            StartTimeSelectedCommand = new Command(parameter =>
            {
                // The command parameter must be the TimePicker control itself; any other object
                // makes this cast throw InvalidCastException.
                var startTime = ((TimePicker)parameter).Time;
                AdjustStartTime(startTime);
            });
            EndTimeSelectedCommand = new Command(parameter =>
            {
                var endTime = ((TimePicker)parameter).Time;
                AdjustEndTime(endTime);
            });
            _timeValidationMessage = LocalizationService.Translate("StartTimeMustBeEarlierThanEndTime");

        }

        public bool AreWeekdaysMuted
        {
            get => _areWeekdaysMuted;
            set => SetProperty(ref _areWeekdaysMuted, value);
        }

        public bool AreWeekendsMuted
        {
            get => _areWeekendsMuted;
            set => SetProperty(ref _areWeekendsMuted, value);
        }
        public MuteSettings Settings
        {
            get => _settings;
            set => SetProperty(ref _settings, value);
        }

        public TimeSpan StartTimeWeekDay
        {
            get => _startTimeWeekDay;
            set
            {
                SetProperty(ref _startTimeWeekDay, value);
                // The error is recorded under EndTimeWeekDay whichever time changed. The check
                // compares the newly set start with the current end.
                Validate(()=>DateTimeHelpers.EndTimeGreaterThanStartTime(_startTimeWeekDay, EndTimeWeekDay), _timeValidationMessage, $"{nameof(EndTimeWeekDay)}");
            }
        }

        public TimeSpan EndTimeWeekDay
        {
            get => _endTimeWeekDay;
            set
            {
                SetProperty(ref _endTimeWeekDay, value);
                Validate(()=>DateTimeHelpers.EndTimeGreaterThanStartTime(_startTimeWeekDay, EndTimeWeekDay), _timeValidationMessage, $"{nameof(EndTimeWeekDay)}");
            }
        }

        public ICommand StartTimeSelectedCommand { get; set; }
        public ICommand EndTimeSelectedCommand { get; set; }

        public IAsyncCommand SaveCommand => _saveCommand ??
                                            (_saveCommand =
                                                new AsyncCommand(async () => { await UpdateSettingsAsync(); },
                                                        () => !IsBusy).ObservesProperty(() => CanNavigate));

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            IsBusy = true;
            // Only a non-zero group id triggers loading. Otherwise the page keeps its defaults and
            // _groupId stays 0.
            if (parameters.GetValue<int>(NavigationParameterKeys.SelectedGroupId) != 0)
            {
                _groupId = parameters.GetValue<int>(NavigationParameterKeys.SelectedGroupId);
                await GetMuteSettingsAsync();
            }

            IsBusy = false;
        }

        private async Task GetMuteSettingsAsync()
        {
            IsBusy = true;
            var result =
                await _muteSettingsService.GetMuteSettingsAsync(_groupId,
                    GetCancellationToken($"{nameof(GetMuteSettingsAsync)}"));
            // Writes the backing field rather than going through the Settings setter. A null Data
            // leaves the controls at their current values.
            _settings = result.Data;
            if (_settings != null)
            {
                SetUpControls(_settings);
            }
            IsBusy = false;
        }

        private void SetUpControls(MuteSettings settings)
        {
            AreWeekdaysMuted = settings.WeekdaysMuted;
            AreWeekendsMuted = settings.WeekendMuted;
            // The stored times are applied only when weekdays are muted. Start is set before end,
            // so the last validation run compares both loaded values.
            if (AreWeekdaysMuted)
            {
                StartTimeWeekDay = settings.WeekdayStart;
                EndTimeWeekDay = settings.WeekdayEnd;
            }
        }
        
        private void AdjustStartTime(TimeSpan startTime)
        {
            IsBusy = true;
            StartTimeWeekDay = startTime;
            IsBusy = false;
        }

        private void AdjustEndTime(TimeSpan endTime)
        {
            IsBusy = true;
            EndTimeWeekDay = endTime;
            IsBusy = false;
        }
        

        private async Task UpdateSettingsAsync()
        {
            IsBusy = true;
            // Time errors block saving only when weekday muting is on. With it off, the times are
            // still sent but not checked.
            if (HasErrors && AreWeekdaysMuted)
            {
                IsValid = false;
                ValidationMessage = _timeValidationMessage;
                
                IsBusy = false;
                return;
            }

            IsValid = true;
            // The offset is sent with the request alongside the times as picked; the times
            // themselves are not converted here.
            var utcOffset = DateTimeHelpers.TimeZoneHourOffset();
            var muteSettingsRequest = new MuteSettings
            {  
                WeekendMuted = AreWeekendsMuted,
                WeekdaysMuted = AreWeekdaysMuted,
                GroupId = _groupId,
                WeekdayStart = StartTimeWeekDay,
                WeekdayEnd = EndTimeWeekDay,
                UtcOffset = utcOffset
            };

            var result = await _muteSettingsService.PostMuteSettingsAsync(muteSettingsRequest, GetCancellationToken($"{nameof(UpdateSettingsAsync)}"));
            // IsBusy is cleared before navigating. On a failed post the page stays open and no
            // message is set here.
            IsBusy = false;
            if(result.IsSuccess)
            {
                await NavigateBackAsync();
            }
        }
    }
}
