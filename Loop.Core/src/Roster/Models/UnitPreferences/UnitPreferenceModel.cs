/*
 * Bindable record linking a person and an OrgUnit through a preference. It holds ids for the
 * preference, the person and the OrgUnit, the OrgUnit's name, a preference display name and a
 * UnitPreferenceType. Every property has a private backing field and is assigned through the
 * inherited SetProperty, so each can be bound and edited from a view.
 */
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.UnitPreferences
{
    public class UnitPreferenceModel : ObservableObject
    {
        private int _unitPreferenceID;
        public int UnitPreferenceID
        {
            get => _unitPreferenceID;
            set => SetProperty(ref _unitPreferenceID, value);
        }

        private int _personID;
        public int PersonID
        {
            get => _personID;
            set => SetProperty(ref _personID, value);
        }

        private UnitPreferenceType _type;
        public UnitPreferenceType Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        private int _orgUnitID;
        public int OrgUnitID
        {
            get => _orgUnitID;
            set => SetProperty(ref _orgUnitID, value);
        }

        private string _orgUnitName;
        public string OrgUnitName
        {
            get => _orgUnitName;
            set => SetProperty(ref _orgUnitName, value);
        }

        private string _unitPreferenceName;
        public string UnitPreferenceName
        {
            get => _unitPreferenceName;
            set => SetProperty(ref _unitPreferenceName, value);
        }
    }
}
