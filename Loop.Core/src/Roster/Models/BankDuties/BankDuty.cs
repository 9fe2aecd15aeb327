/*
 * Holds one bank shift offer as a bindable roster item. Plain auto-properties carry copied-in
 * data, while the backed properties store their values through SetProperty from the
 * ObservableObject base. Several setters also derive flags at the moment of assignment, such as
 * HasWorkTime, HasSpeciality, HasBankNotes, HasDutyIcons, IsBlockDuty and the address visibility
 * flags, so those flags reflect the last write and are never recomputed on read. CanSwipe is
 * rewritten only when IsExpanded, IsViewOnly or IsCloudStaffDuty is set. Because the derived flags
 * read other members at set time, the order in which a caller fills the object matters, especially
 * CanViewFullLocationDetails before RosterLocationDetails.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Features;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Location;
using Loop.Framework.Core.Mvvm;
using System.Collections.ObjectModel;
using System.Linq;

namespace Loop.Core.Roster.Models.BankDuties
{
    /// <summary>
    /// Acts as both an IRosterItem and an IExpandableRosterItem, so one instance can sit in roster
    /// lists and be expanded or collapsed in place; IsExpanded drives the swipe rule below.
    /// </summary>
    public class BankDuty : ObservableObject, IRosterItem, IExpandableRosterItem
    {
        #region Bank Duty Data

        private bool _isCloudStaffDuty;
        private bool _isExpanded;
        private bool _isViewOnly;
        private bool _canSwipe;
        private DateTime _onDate;
        private DateTime _start;
        private DateTime _end;
        private string _unitSite;
        private string _plannedWorkTimeInMinutes;
        private string _speciality;
        private string _workTime;
        private string _restTime;
        private string _blockDutyId;
        private bool _isPartOfBlock;
        private ObservableCollection<IconKey> _dutyIcons;
        private bool _detailsLoaded;
        private bool _isSelected;
        /// <summary>
        /// Each new instance gets its own GUID string, so two objects built for the same duty have
        /// different Ids unless a caller overwrites this; DutyId is a separate value.
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString();

        public string MostSuitableBankPostingId { get; set; }
        public string MostSuitableSubstantivePostingId { get; set; }
        public string MostSuitableCollaborativeBankPostingId { get; set; }
        public string MostSuitableBankPostingInSubstantiveUnitId { get; set; }
        public string MostSuitablePermanentPoolPostingId { get; set; }
        /// <summary>
        /// Date, StartDate and EndDate are plain auto-properties that the OnDate, Start and End
        /// setters copy into. Writing them directly does not go through SetProperty and does not
        /// update those counterparts.
        /// </summary>
        public DateTime Date { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime BlockStart { get; set; }
        public DateTime BlockEnd { get; set; }
        public string StartEndTime { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public FulfillmentType FulfillmentType { get; set; }
        public ViewBankShiftsBehaviour ViewBankShiftsBehaviour { get; set; }
        public CalendarDay CalendarDay { get; set; }

        public AppFeatures AppFeatures { get; set; }
        public string RestStart { get; set; }
        public int OrderPriority { get; set; }
        /// <summary>
        /// Every instance starts as AvailableBankDuty, and a caller has to reassign this for any
        /// other item type.
        /// </summary>
        public RosterItemType RosterItemType { get; set; } = RosterItemType.AvailableBankDuty;
        public string ShiftShortName { get; set; }
        public string ShiftName { get; set; }
        public string ShiftTypeId { get; set; }
        public string GradeLongName { get; set; }
        public string GradeTypeName { get; set; }
        public string GradeTypeCategoryName { get; set; }
        public bool DisplayGradeLongName { get; set; }
        public bool DisplayGradeTypeName { get; set; }
        public bool DisplayGradeTypeCategoryName { get; set; }
        public string FormattedAddress { get; set; }
        public bool HasFormattedAddress { get; set; }
        public string OwningUnit { get; set; }
        public string OrgUnit { get; set; }
        public string NumberOfDutiesInBlock { get; set; }
        public bool HasExpressedInterestsForPerson { get; set; }
        public bool IsPreferred { get; set; }
        public bool IsFilled { get; set; }
        public bool IsMultiDay { get; set; }

        /// <summary>
        /// The RosterLocationDetails setter reads this flag only when the details are assigned, so
        /// set it first; changing it afterwards leaves the address flags as they were.
        /// </summary>
        public bool CanViewFullLocationDetails { get; set; }
        public bool CanViewNegotiatedRate { get; set; }
        /// <summary>
        /// These Has flags are plain auto-properties. HasDutyIcons, HasWorkTime, HasSpeciality and
        /// HasBankNotes are written by setters below, and the rest are left to callers.
        /// </summary>
        public bool HasDutyIcons { get; set; }
        public bool HasWorkTime { get; set; }
        public bool HasSite { get; set; }
        public bool HasRestTime { get; set; }
        public bool HasSpeciality { get; set; }
        public bool HasBankNotes { get; set; }
        public bool HasDutyNote { get; set; }
        public bool HasDutyOrBankNote { get; set; }
        public bool IsShiftShortNameVisible { get; set; }

        public string RequestID { get; set; }
        public string Trust { get; set; }
        public bool IsTrustVisible { get; set; }
        public string DutyId { get; set; }
        public string BlockReferenceNumber { get; set; }

        public string ActivityProfileShortName { get; set; }

        public bool IsCloudStaffDuty
        {
            get => _isCloudStaffDuty;
            set
            {
                SetProperty(ref _isCloudStaffDuty, value);
                // Here CanSwipe depends only on expansion and block state: a collapsed item or a
                // block duty gives true. The view-only check used by the IsExpanded and IsViewOnly
                // setters is not applied in this setter.
                CanSwipe = !IsExpanded || _isBlockDuty ;
            }
        }

        public bool DisplayAsCloudStaffDuty { get; set; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                SetProperty(ref _isExpanded, value);
                // Because && binds tighter than ||, this reads (not view-only and collapsed) or
                // block duty. For example, an editable collapsed item gives true, expanding it
                // gives false, and a block duty gives true either way. _isBlockDuty is read as it
                // stands, so setting BlockDutyId later does not refresh CanSwipe until one of
                // these setters runs again.
                CanSwipe = !_isViewOnly && !IsExpanded || _isBlockDuty ;
            }
        }

        public bool IsViewOnly
        {
            get => _isViewOnly;
            set
            {
                SetProperty(ref _isViewOnly, value);
                // This uses the same rule as the IsExpanded setter, so toggling view-only and
                // toggling expansion give the same CanSwipe for the same combined state.
                CanSwipe = !_isViewOnly && !IsExpanded || _isBlockDuty ;
            }
        }

        public bool CanSwipe
        {
            get => _canSwipe;
            set => SetProperty(ref _canSwipe, value);
        }

        public DateTime OnDate
        {
            get => _onDate;
            set
            {
                SetProperty(ref _onDate, value);
                // Mirrors the value into Date so code that reads Date sees the same day. The
                // mirror only runs in this direction.
                Date = value;
            }
        }

        public DateTime Start
        {
            get => _start;
            set
            {
                SetProperty(ref _start, value);
                StartDate = value;
            }
        }

        public DateTime End
        {
            get => _end;
            set
            {
                SetProperty(ref _end, value);
                EndDate = value;
            }
        }

        public string UnitSite
        {
            get => _unitSite;
            set => SetProperty(ref _unitSite, value);
        }

        public string PlannedWorkTimeInMinutes
        {
            get => _plannedWorkTimeInMinutes;
            set
            {
                SetProperty(ref _plannedWorkTimeInMinutes, value);
                // HasWorkTime is shared with the WorkTime setter, and whichever is written last
                // decides it. For example, WorkTime "7:30" followed by PlannedWorkTimeInMinutes ""
                // leaves HasWorkTime false.
                HasWorkTime = !string.IsNullOrWhiteSpace(_plannedWorkTimeInMinutes);
            }
        }

        public string Speciality
        {
            get => _speciality;
            set
            {
                SetProperty(ref _speciality, value);
                // Null, empty or whitespace-only text counts as no speciality.
                HasSpeciality = !string.IsNullOrWhiteSpace(_speciality);
            }
        }

        public string WorkTime
        {
            get => _workTime;
            set
            {
                SetProperty(ref _workTime, value);
                HasWorkTime = !string.IsNullOrWhiteSpace(_workTime);
            }
        }

        public string RestTime
        {
            get => _restTime;
            // Unlike WorkTime and Speciality, this setter does not touch its Has flag; HasRestTime
            // stays whatever a caller set.
            set => SetProperty(ref _restTime, value);
        }

        private string _plannedRestTimeInMinutes;
        public string PlannedRestTimeInMinutes
        {
            get => _plannedRestTimeInMinutes;
            set => SetProperty(ref _plannedRestTimeInMinutes, value);
        }

        public string BlockDutyId
        {
            get => _blockDutyId;
            set
            {
                SetProperty(ref _blockDutyId, value);
                // Uses IsNullOrEmpty, so a whitespace-only id still marks the item as a block
                // duty. This passes through the IsBlockDuty setter, which also sets
                // CanViewBlockSummaryMessage.
                IsBlockDuty = !string.IsNullOrEmpty(_blockDutyId);
            }
        }

        public bool IsPartOfBlock
        {
            get => _isPartOfBlock;
            set => SetProperty(ref _isPartOfBlock, value);
        }

        public ObservableCollection<IconKey> DutyIcons
        {
            get => _dutyIcons;
            set
            {
                SetProperty(ref _dutyIcons, value);
                // Null or an empty collection gives false. The flag is computed only when a
                // collection is assigned, so items later added to or removed from the same
                // collection do not change HasDutyIcons.
                HasDutyIcons = _dutyIcons?.Any() ?? false;
            }
        }

        public bool DetailsLoaded
        {
            get => _detailsLoaded;
            set => SetProperty(ref _detailsLoaded, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        private string _unitBankNote;
        public string UnitBankNote
        {
            get => _unitBankNote;
            set
            {
                SetProperty(ref _unitBankNote, value);
                // Uses IsNullOrEmpty, so a whitespace-only note still counts as a bank note.
                // HasDutyOrBankNote is not updated here.
                HasBankNotes = !string.IsNullOrEmpty(_unitBankNote);
            }
        }

        private bool _canDirectBookBankDuty;
        public bool CanDirectBookBankDuty
        {
            get => _canDirectBookBankDuty;
            set => SetProperty(ref _canDirectBookBankDuty, value);
        }

        private bool _canExpressInterestInBankDuty;
        public bool CanExpressInterestInBankDuty
        {
            get => _canExpressInterestInBankDuty;
            set => SetProperty(ref _canExpressInterestInBankDuty, value);
        }

        private bool _canDirectBookBlockDuty;
        public bool CanDirectBookBlockDuty
        {
            get => _canDirectBookBlockDuty;
            set => SetProperty(ref _canDirectBookBlockDuty, value);
        }

        private bool _canViewAddressLines;
        public bool CanViewAddressLines
        {
            get => _canViewAddressLines;
            set => SetProperty(ref _canViewAddressLines, value);
        }

        private bool _canViewFullAddress;
        public bool CanViewFullAddress
        {
            get => _canViewFullAddress;
            set => SetProperty(ref _canViewFullAddress, value);
        }

        private bool _canViewLocationAddressLines;
        public bool CanViewLocationAddressLines
        {
            get => _canViewLocationAddressLines;
            set => SetProperty(ref _canViewLocationAddressLines, value);
        }

        private LocationDetails _rosterLocationDetails;
        public LocationDetails RosterLocationDetails
        {
            // The getter never returns null: reading after a null assignment creates and stores a
            // fresh empty LocationDetails.
            get => _rosterLocationDetails ?? (_rosterLocationDetails = new LocationDetails());
            set
            {
                SetProperty(ref _rosterLocationDetails, value);
                // The three flags are derived from the assigned object. For example, with an empty
                // AddressLine1, PostCode "AB1" and CanViewFullLocationDetails true, location
                // address lines and address lines are false while the full address is true.
                // Assigning null makes all three false.
                CanViewLocationAddressLines = !string.IsNullOrWhiteSpace(_rosterLocationDetails?.AddressLine1);
                CanViewAddressLines = !string.IsNullOrWhiteSpace(_rosterLocationDetails?.AddressLine1) && CanViewFullLocationDetails;
                CanViewFullAddress = (!string.IsNullOrWhiteSpace(_rosterLocationDetails?.AddressLine1) ||
                                      !string.IsNullOrWhiteSpace(_rosterLocationDetails?.TownCity) ||
                                      !string.IsNullOrWhiteSpace(_rosterLocationDetails?.PostCode)) && CanViewFullLocationDetails;
                // This changes the assigned object itself. AND can only turn CanViewTownCity and
                // CanViewPostCode off, so once they are false, reassigning the same object with
                // CanViewFullLocationDetails true does not turn them back on.
                if (_rosterLocationDetails != null)
                {
                    _rosterLocationDetails.CanViewTownCity = _rosterLocationDetails.CanViewTownCity && CanViewFullLocationDetails; 
                    _rosterLocationDetails.CanViewPostCode = _rosterLocationDetails.CanViewPostCode && CanViewFullLocationDetails;
                }
            }
        }

        private bool _isBlockDuty;
        public bool IsBlockDuty
        {
            get => _isBlockDuty;
            set
            {
                SetProperty(ref _isBlockDuty, value);               
                // Mirrors IsBlockDuty at the time of assignment; a caller can still overwrite
                // CanViewBlockSummaryMessage afterwards, and the next IsBlockDuty write resets it.
                CanViewBlockSummaryMessage = _isBlockDuty;

            }
        }

        private bool _canViewBlockRateSummaryMessage;
        public bool CanViewBlockSummaryMessage
        {
            get => _canViewBlockRateSummaryMessage;
            set => SetProperty(ref _canViewBlockRateSummaryMessage, value);
        }

        private string _blockRateSummaryMessage;
        public string BlockRateSummaryMessage
        {
            get => _blockRateSummaryMessage;
            set => SetProperty(ref _blockRateSummaryMessage, value);
        }

        private bool _hasDutyRate;
        public bool HasDutyRate
        {
            get => _hasDutyRate;
            set => SetProperty(ref _hasDutyRate, value);
        }

        private string _dutyRate;
        public string DutyRate
        {
            get => _dutyRate;
            set => SetProperty(ref _dutyRate, value);
        }

        private bool _removeInterestVisible;
        public bool RemoveInterestVisible
        {
            get => _removeInterestVisible;
            set => SetProperty(ref _removeInterestVisible, value);
        }

        private bool _bookBankVisible;
        public bool BookBankVisible
        {
            get => _bookBankVisible;
            set => SetProperty(ref _bookBankVisible, value);
        }

        private bool _bookCloudStaffVisible;
        public bool BookCloudStaffVisible
        {
            get => _bookCloudStaffVisible;
            set => SetProperty(ref _bookCloudStaffVisible, value);
        }

        private bool _bookSubstantiveVisible;
        public bool BookSubstantiveVisible
        {
            get => _bookSubstantiveVisible;
            set => SetProperty(ref _bookSubstantiveVisible, value);
        }

        private bool _bookBankSelected;
        public bool BookBankSelected
        {
            get => _bookBankSelected;
            set => SetProperty(ref _bookBankSelected, value);
        }

        private bool _bookPermanentPoolSelected;
        public bool BookPermanentPoolSelected
        {
            get => _bookPermanentPoolSelected;
            set => SetProperty(ref _bookPermanentPoolSelected, value);
        }

        private bool _alternativeLogoOnLogin;
        public bool AlternativeLogoOnLogin
        {
            get => _alternativeLogoOnLogin;
            set => SetProperty(ref _alternativeLogoOnLogin, value);
        }

        private ObservableCollection<DutyNote> _notes;
        public ObservableCollection<DutyNote> Notes
        {
            get => _notes;
            set => SetProperty(ref _notes, value);
        }


        private List<BankDuty> _cloudStaffDutiesInBlock;
        /// <summary>
        /// Only assigning a new list goes through SetProperty. Adding to or removing from the
        /// existing List is not observed, unlike the ObservableCollection used for Notes.
        /// </summary>
        public List<BankDuty> CloudStaffDutiesInBlock
        {
            get => _cloudStaffDutiesInBlock;
            set => SetProperty(ref _cloudStaffDutiesInBlock, value);
        }

        private bool _bookPermanentPoolVisible;
        public bool BookPermanentPoolVisible
        {
            get => _bookPermanentPoolVisible;
            set => SetProperty(ref _bookPermanentPoolVisible, value);
        }

        private bool _isPermanentPoolDuty;
        public bool IsPermanentPoolDuty
        {
            get => _isPermanentPoolDuty;
            set => SetProperty(ref _isPermanentPoolDuty, value);
        }

        #endregion
    }
}
