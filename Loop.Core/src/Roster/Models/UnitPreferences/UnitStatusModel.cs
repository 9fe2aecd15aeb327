/*
 * Selectable list entry that pairs a status display name with a UnitPreferenceType, the same enum
 * UnitPreferenceModel uses. All three properties, IsSelected included, are assigned through the
 * inherited SetProperty.
 */
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.UnitPreferences
{
    public class UnitStatusModel : ObservableObject
    {
        private string _unitStatusName;
        public string UnitStatusName
        {
            get => _unitStatusName;
            set => SetProperty(ref _unitStatusName, value);
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        private UnitPreferenceType _unitStatusType;
        public UnitPreferenceType UnitStatusType
        {
            get => _unitStatusType;
            set => SetProperty(ref _unitStatusType, value);
        }
    }
}
