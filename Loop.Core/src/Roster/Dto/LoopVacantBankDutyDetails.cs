/*
 * Describes one vacant bank duty: the duty reference, six "most suitable" posting references,
 * shift and grade names, owning and resourcing units, date and times, notes, location, site, rate,
 * duty-block data and a cloud-staff flag. Each property maps to a camelCase JSON key. Many values
 * that look numeric or boolean are kept as strings as they come in, so any comparison or
 * arithmetic needs parsing by the caller.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class LoopVacantBankDutyDetails
    {
        /// <summary>
        /// Every property is a reference or nullable type, so an instance from this constructor has
        /// all of them null.
        /// </summary>
        public LoopVacantBankDutyDetails()
        {
        }

        /// <summary>
        /// Every parameter is optional and is copied to the property of the same name without
        /// checks. Many neighbouring parameters are strings, so a positional argument in the wrong
        /// slot still compiles and lands in the wrong property. Pass arguments by name.
        /// </summary>
        public LoopVacantBankDutyDetails(
            EntityReference duty = null,
            EntityReference mostSuitableBankPosting = null,
            EntityReference mostSuitableSubstantivePosting = null,
            EntityReference mostSuitableCollaborativeBankPosting = null,
            EntityReference mostSuitableBankPostingInSubstantiveUnit = null,
            EntityReference mostSuitablePermanentPoolPosting = null,
            string shiftShortName = null,
            string gradeLongName = null,
            string gradeTypeName = null,
            string gradeTypeCategoryName = null,
            string owningUnitShortName = null,
            string bankResourcingOrgUnitShortName = null,
            DateTime? onDate = null,
            string start = null,
            string end = null,
            string fulfillment = null,
            string hasDutyNote = null,
            string plannedRestTimeInMinutes = null,
            string plannedWorkTimeInMinutes = null,
            string restStart = null,
            string hasExpressedInterestsForPerson = null,
            string viewBankShiftsBehaviour = null,
            string isPreferred = null,
            string isFilled = null,
            string unitBankNote = null,
            string dutyBlockReferenceNumber = null,
            string numberOfDutiesInTheBlock = null,
            string speciality = null,
            LocationDetails locationDetails = null,
            string siteName = null,
            string unitSiteName = null,
            string dutyRate = null,
            IList<DutyNoteText> dutyNotes = null,
			DateTime? dutyBlockStart = null,
			DateTime? dutyBlockEnd = null,
            string requestID = null,
            bool? isCloudStaffBankDuty = null,
            string activityProfileShortName = null)
        {
            Duty = duty;
            MostSuitableBankPosting = mostSuitableBankPosting;
            MostSuitableSubstantivePosting = mostSuitableSubstantivePosting;
            MostSuitableCollaborativeBankPosting = mostSuitableCollaborativeBankPosting;
            MostSuitableBankPostingInSubstantiveUnit = mostSuitableBankPostingInSubstantiveUnit;
            MostSuitablePermanentPoolPosting = mostSuitablePermanentPoolPosting;
            ShiftShortName = shiftShortName;
            GradeLongName = gradeLongName;
            GradeTypeName = gradeTypeName;
            GradeTypeCategoryName = gradeTypeCategoryName;
            OwningUnitShortName = owningUnitShortName;
            BankResourcingOrgUnitShortName = bankResourcingOrgUnitShortName;
            OnDate = onDate;
            Start = start;
            End = end;
            Fulfillment = fulfillment;
            HasDutyNote = hasDutyNote;
            PlannedRestTimeInMinutes = plannedRestTimeInMinutes;
            PlannedWorkTimeInMinutes = plannedWorkTimeInMinutes;
            RestStart = restStart;
            HasExpressedInterestsForPerson = hasExpressedInterestsForPerson;
            ViewBankShiftsBehaviour = viewBankShiftsBehaviour;
            IsPreferred = isPreferred;
            IsFilled = isFilled;
            UnitBankNote = unitBankNote;
            DutyBlockReferenceNumber = dutyBlockReferenceNumber;
            NumberOfDutiesInTheBlock = numberOfDutiesInTheBlock;
            Speciality = speciality;
            LocationDetails = locationDetails;
            SiteName = siteName;
            UnitSiteName = unitSiteName;
            DutyRate = dutyRate;
            DutyNotes = dutyNotes;
            DutyBlockStart = dutyBlockStart;
            DutyBlockEnd = dutyBlockEnd;
            RequestID = requestID;
            IsCloudStaffBankDuty = isCloudStaffBankDuty;
            ActivityProfileShortName = activityProfileShortName;
        }

		/// <summary>
		/// Duty refers to the vacant duty itself. The six posting references after it are separate,
		/// and any of them may be null.
		/// </summary>
		[JsonProperty(PropertyName = "duty")]
        public EntityReference Duty { get; set; }

        [JsonProperty(PropertyName = "mostSuitableBankPosting")]
        public EntityReference MostSuitableBankPosting { get; set; }

        [JsonProperty(PropertyName = "mostSuitableSubstantivePosting")]
        public EntityReference MostSuitableSubstantivePosting { get; set; }

        [JsonProperty(PropertyName = "mostSuitableCollaborativeBankPosting")]
        public EntityReference MostSuitableCollaborativeBankPosting { get; set; }

        [JsonProperty(PropertyName = "mostSuitableBankPostingInSubstantiveUnit")]
        public EntityReference MostSuitableBankPostingInSubstantiveUnit { get; set; }

        [JsonProperty(PropertyName = "mostSuitablePermanentPoolPosting")]
        public EntityReference MostSuitablePermanentPoolPosting { get; set; }

        /// <summary>
        /// ShiftShortName and the grade and unit names are plain strings, and this type enforces no
        /// link between them and Duty.
        /// </summary>
        [JsonProperty(PropertyName = "shiftShortName")]
        public string ShiftShortName { get; set; }

        [JsonProperty(PropertyName = "gradeLongName")]
        public string GradeLongName { get; set; }

        [JsonProperty(PropertyName = "gradeTypeName")]
        public string GradeTypeName { get; set; }

        [JsonProperty(PropertyName = "gradeTypeCategoryName")]
        public string GradeTypeCategoryName { get; set; }

        [JsonProperty(PropertyName = "owningUnitShortName")]
        public string OwningUnitShortName { get; set; }

        [JsonProperty(PropertyName = "bankResourcingOrgUnitShortName")]
        public string BankResourcingOrgUnitShortName { get; set; }

        /// <summary>
        /// OnDate is a DateTime?, whereas Start, End and RestStart are strings, so combining the
        /// date with a time needs the caller to parse the text.
        /// </summary>
        [JsonProperty(PropertyName = "onDate")]
        public DateTime? OnDate { get; set; }

        [JsonProperty(PropertyName = "start")]
        public string Start { get; set; }

        [JsonProperty(PropertyName = "end")]
        public string End { get; set; }

        [JsonProperty(PropertyName = "fulfillment")]
        public string Fulfillment { get; set; }

        /// <summary>
        /// HasDutyNote, HasExpressedInterestsForPerson, IsPreferred and IsFilled are strings, not
        /// bools. A check such as IsFilled == true does not compile, so callers must compare or
        /// parse the text.
        /// </summary>
        [JsonProperty(PropertyName = "hasDutyNote")]
        public string HasDutyNote { get; set; }

        /// <summary>
        /// Both planned times are strings despite the minutes in their names. Arithmetic needs an
        /// int parse first, and that parse must handle null or non-numeric text.
        /// </summary>
        [JsonProperty(PropertyName = "plannedRestTimeInMinutes")]
        public string PlannedRestTimeInMinutes { get; set; }

        [JsonProperty(PropertyName = "plannedWorkTimeInMinutes")]
        public string PlannedWorkTimeInMinutes { get; set; }

        [JsonProperty(PropertyName = "restStart")]
        public string RestStart { get; set; }

        [JsonProperty(PropertyName = "hasExpressedInterestsForPerson")]
        public string HasExpressedInterestsForPerson { get; set; }

        [JsonProperty(PropertyName = "viewBankShiftsBehaviour")]
        public string ViewBankShiftsBehaviour { get; set; }

        [JsonProperty(PropertyName = "isPreferred")]
        public string IsPreferred { get; set; }

        [JsonProperty(PropertyName = "isFilled")]
        public string IsFilled { get; set; }

        [JsonProperty(PropertyName = "unitBankNote")]
        public string UnitBankNote { get; set; }

        /// <summary>
        /// DutyBlockReferenceNumber and NumberOfDutiesInTheBlock are strings, while DutyBlockStart
        /// and DutyBlockEnd further down are DateTime?. Block data therefore mixes text with typed
        /// dates.
        /// </summary>
        [JsonProperty(PropertyName = "dutyBlockReferenceNumber")]
        public string DutyBlockReferenceNumber { get; set; }

        [JsonProperty(PropertyName = "numberOfDutiesInTheBlock")]
        public string NumberOfDutiesInTheBlock { get; set; }

        [JsonProperty(PropertyName = "speciality")]
        public string Speciality { get; set; }

        /// <summary>
        /// The constructor stores the LocationDetails instance it is given, so that object is
        /// shared with the caller, not copied.
        /// </summary>
        [JsonProperty(PropertyName = "locationDetails")]
        public LocationDetails LocationDetails { get; set; }

        [JsonProperty(PropertyName = "siteName")]
        public string SiteName { get; set; }

        [JsonProperty(PropertyName = "unitSiteName")]
        public string UnitSiteName { get; set; }

        /// <summary>
        /// DutyRate is text, so any numeric handling of the rate is left to its readers.
        /// </summary>
        [JsonProperty(PropertyName = "dutyRate")]
        public string DutyRate { get; set; }

        /// <summary>
        /// The constructor keeps the caller's list itself, so later changes to that list show
        /// through here.
        /// </summary>
        [JsonProperty(PropertyName = "dutyNotes")]
        public IList<DutyNoteText> DutyNotes { get; set; }

        [JsonProperty(PropertyName = "dutyBlockStart")]
        public DateTime? DutyBlockStart { get; set; }

        [JsonProperty(PropertyName = "dutyBlockEnd")]
        public DateTime? DutyBlockEnd { get; set; }

        [JsonProperty(PropertyName = "requestID")]
        public string RequestID { get; set; }

        /// <summary>
        /// The only bool-typed flag on this type. It is nullable, so null (not supplied) stays
        /// distinct from false.
        /// </summary>
        [JsonProperty(PropertyName = "isCloudStaffBankDuty")]
        public bool? IsCloudStaffBankDuty { get; set; }

        /// <summary>
        /// Last constructor parameter. Adding new parameters after it keeps existing positional
        /// calls valid.
        /// </summary>
        [JsonProperty(PropertyName = "activityProfileShortName")]
        public string ActivityProfileShortName { get; set; }
    }
}
