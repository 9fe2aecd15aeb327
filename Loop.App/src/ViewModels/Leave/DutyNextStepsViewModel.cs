/*
 * Shows one duty that a leave period falls on and lets the person write an instruction for it. The
 * duty arrives as a navigation parameter in OnNavigatedTo, and its instruction is copied into the
 * editable Instruction property. Saving writes that text back onto the duty, then navigates back
 * with the duty under the same key.
 */
using System;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Duties;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Leave
{
    /// <summary>
    /// What should happen to a duty the leave falls on (DutyModel): the instruction written is
    /// kept on the duty and handed back with it.
    /// </summary>
    public class DutyNextStepsViewModel : BaseViewModel
    {
        private DutyModel _duty;
        private string _instruction;

        public DutyNextStepsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            // Saving is possible only while the base view model allows navigation, and the command
            // re-checks whenever CanNavigate changes.
            SaveDutyCommand = new AsyncCommand(SaveAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public IAsyncCommand SaveDutyCommand { get; }

        public string ActivityName => _duty?.ActivityName;

        /// <summary>
        /// With no duty yet, today's date is shown.
        /// </summary>
        public DateTime Date => _duty?.StartDate ?? DateTime.Today;

        public string StartTime => _duty?.StartTime;

        public string EndTime => _duty?.EndTime;

        public string Instruction
        {
            get => _instruction;
            set => SetProperty(ref _instruction, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            _duty = parameters.GetValue<DutyModel>(NavigationParameterKeys.DutyModel);
            Instruction = _duty?.Instruction;
            // These four properties read straight from the duty and have no setters, so their
            // change has to be raised by hand once the duty is set.
            RaisePropertyChanged(nameof(ActivityName));
            RaisePropertyChanged(nameof(Date));
            RaisePropertyChanged(nameof(StartTime));
            RaisePropertyChanged(nameof(EndTime));
        }

        private Task SaveAsync()
        {
            if (_duty != null)
            {
                _duty.Instruction = Instruction;
            }

            // The duty goes back even when none was received (null), so the previous page reads
            // the same key either way.
            return NavigateBackAsync(new NavigationParameters { { NavigationParameterKeys.DutyModel, _duty } });
        }
    }
}
