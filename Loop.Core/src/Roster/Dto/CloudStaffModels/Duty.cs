/*
 * Models one duty record as a data contract and gives it value-based equality, hashing and two
 * text renderings. Every property except ShiftType has a private setter, and the class itself only
 * ever sets ShiftType, so the other values can only be filled by reflection, such as a serializer
 * reading the DataMember attributes. ToString and ToJson render the same set of properties. Equals
 * compares those properties one by one, and GetHashCode mixes the same properties, so the two
 * agree for the string, nullable and list members. The nested DutyAssignment and DutyLocation
 * objects take part only through their own ToString, Equals and GetHashCode.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Loop.Core.Roster.Dto.CloudStaffModels
{
    /// <summary>
    /// DataContract opts the type into member-by-member serialization: only properties marked
    /// DataMember are read or written, under the camel-case names given in each attribute. Json.NET
    /// follows the same attributes when ToJson runs.
    /// </summary>
    [DataContract]
    public class Duty :  IEquatable<Duty>
    { 
        /// <summary>
        /// EmitDefaultValue=false on every member means a property still at its default, which for
        /// these reference and nullable types is null, is left out of the output instead of being
        /// written as null. Reading a payload that lacks the key leaves the property null.
        /// </summary>
        [DataMember(Name="cloudStaffId", EmitDefaultValue=false)]
        public string CloudStaffId { get; private set; }
        [DataMember(Name="customerName", EmitDefaultValue=false)]
        public string CustomerName { get; private set; }
        [DataMember(Name="customerShortName", EmitDefaultValue=false)]
        public string CustomerShortName { get; private set; }
        /// <summary>
        /// Nullable, like the other value-typed members, so an absent key stays distinguishable
        /// from a real zero.
        /// </summary>
        [DataMember(Name="homeHealthRosterId", EmitDefaultValue=false)]
        public int? HomeHealthRosterId { get; private set; }
        [DataMember(Name="customerCode", EmitDefaultValue=false)]
        public string CustomerCode { get; private set; }
        [DataMember(Name="modificationDate", EmitDefaultValue=false)]
        public DateTime? ModificationDate { get; private set; }
        [DataMember(Name="bookingReferenceNumber", EmitDefaultValue=false)]
        public string BookingReferenceNumber { get; private set; }
        [DataMember(Name="onDate", EmitDefaultValue=false)]
        public DateTime? OnDate { get; private set; }
        /// <summary>
        /// Start and End are independent nullable values; nothing in this class checks that End
        /// follows Start or that either falls on OnDate.
        /// </summary>
        [DataMember(Name="start", EmitDefaultValue=false)]
        public DateTime? Start { get; private set; }
        [DataMember(Name="end", EmitDefaultValue=false)]
        public DateTime? End { get; private set; }
        [DataMember(Name="shiftId", EmitDefaultValue=false)]
        public string ShiftId { get; private set; }
        [DataMember(Name="owningUnitId", EmitDefaultValue=false)]
        public string OwningUnitId { get; private set; }
        [DataMember(Name="owningUnitName", EmitDefaultValue=false)]
        public string OwningUnitName { get; private set; }
        [DataMember(Name="owningUnitSiteId", EmitDefaultValue=false)]
        public string OwningUnitSiteId { get; private set; }
        [DataMember(Name="owningUnitLocation", EmitDefaultValue=false)]
        public string OwningUnitLocation { get; private set; }
        [DataMember(Name="rosterLocationId", EmitDefaultValue=false)]
        public string RosterLocationId { get; private set; }
        /// <summary>
        /// Plain integer with no unit recorded in this class. RestTime below is the same kind of
        /// value, while RestStart is kept as a string rather than a DateTime.
        /// </summary>
        [DataMember(Name="workTime", EmitDefaultValue=false)]
        public int? WorkTime { get; private set; }
        [DataMember(Name="restStart", EmitDefaultValue=false)]
        public string RestStart { get; private set; }
        [DataMember(Name="restTime", EmitDefaultValue=false)]
        public int? RestTime { get; private set; }
        [DataMember(Name="blockId", EmitDefaultValue=false)]
        public string BlockId { get; private set; }
        [DataMember(Name="blockReferenceNumber", EmitDefaultValue=false)]
        public string BlockReferenceNumber { get; private set; }
        [DataMember(Name="blockStart", EmitDefaultValue=false)]
        public DateTime? BlockStart { get; private set; }
        [DataMember(Name="blockEnd", EmitDefaultValue=false)]
        public DateTime? BlockEnd { get; private set; }
        /// <summary>
        /// Nullable flags have three states: true, false, or null when the key was absent. Because
        /// EmitDefaultValue only drops the null default of a nullable type, an explicit false is
        /// still written.
        /// </summary>
        [DataMember(Name="canCancel", EmitDefaultValue=false)]
        public bool? CanCancel { get; private set; }
        [DataMember(Name="isVacant", EmitDefaultValue=false)]
        public bool? IsVacant { get; private set; }
        [DataMember(Name="gradeId", EmitDefaultValue=false)]
        public string GradeId { get; private set; }
        [DataMember(Name="gradeTypeId", EmitDefaultValue=false)]
        public string GradeTypeId { get; private set; }
        [DataMember(Name="gradeTypeCategoryId", EmitDefaultValue=false)]
        public string GradeTypeCategoryId { get; private set; }
        /// <summary>
        /// Notes and RequiredSkillIds are lists, so Equals compares their items in order and
        /// GetHashCode folds their items. A null list and an empty list are treated as different
        /// values by both.
        /// </summary>
        [DataMember(Name="notes", EmitDefaultValue=false)]
        public List<string> Notes { get; private set; }
        /// <summary>
        /// DutyAssignment and DutyLocation are nested objects. How they print, compare and hash is
        /// decided by their own types; this class only calls into them.
        /// </summary>
        [DataMember(Name="dutyAssignment", EmitDefaultValue=false)]
        public DutyAssignment DutyAssignment { get; private set; }
        [DataMember(Name="requiredSkillIds", EmitDefaultValue=false)]
        public List<string> RequiredSkillIds { get; private set; }
        [DataMember(Name="requiredSpeciality", EmitDefaultValue=false)]
        public string RequiredSpeciality { get; private set; }
        [DataMember(Name="canDirectBook", EmitDefaultValue=false)]
        public bool? CanDirectBook { get; private set; }
        [DataMember(Name="canExpressInterest", EmitDefaultValue=false)]
        public bool? CanExpressInterest { get; private set; }
        [DataMember(Name="interestExpressed", EmitDefaultValue=false)]
        public bool? InterestExpressed { get; private set; }
        [DataMember(Name="shiftName", EmitDefaultValue=false)]
        public string ShiftName { get; private set; }
        [DataMember(Name="shiftShortName", EmitDefaultValue=false)]
        public string ShiftShortName { get; private set; }
	    /// <summary>
	    /// Numeric shift-type codes 0 through 14, nested in Duty and so named Duty.ShiftTypeEnum
	    /// elsewhere. Json.NET writes these as their integer values unless a string enum converter
	    /// is configured, while ToString on a member gives its name.
	    /// </summary>
	    public enum ShiftTypeEnum
	    {
		    /// <summary>
		    /// Enum 0 for "0"
		    /// </summary>
		    NUMBER_0 = 0,
		    /// <summary>
		    /// Enum 1 for "1"
		    /// </summary>
		    NUMBER_1 = 1,
		    /// <summary>
		    /// Enum 2 for "2"
		    /// </summary>
		    NUMBER_2 = 2,
		    /// <summary>
		    /// Enum 3 for "3"
		    /// </summary>
		    NUMBER_3 = 3,
		    /// <summary>
		    /// Enum 4 for "4"
		    /// </summary>
		    NUMBER_4 = 4,
		    /// <summary>
		    /// Enum 5 for "5"
		    /// </summary>
		    NUMBER_5 = 5,
		    /// <summary>
		    /// Enum 6 for "6"
		    /// </summary>
		    NUMBER_6 = 6,
		    /// <summary>
		    /// Enum 7 for "7"
		    /// </summary>
		    NUMBER_7 = 7,
		    /// <summary>
		    /// Enum 8 for "8"
		    /// </summary>
		    NUMBER_8 = 8,
		    /// <summary>
		    /// Enum 9 for "9"
		    /// </summary>
		    NUMBER_9 = 9,
		    /// <summary>
		    /// Enum 10 for "10"
		    /// </summary>
		    NUMBER_10 = 10,
		    /// <summary>
		    /// Enum 11 for "11"
		    /// </summary>
		    NUMBER_11 = 11,
		    /// <summary>
		    /// Enum 12 for "12"
		    /// </summary>
		    NUMBER_12 = 12,
		    /// <summary>
		    /// Enum 13 for "13"
		    /// </summary>
		    NUMBER_13 = 13,
		    /// <summary>
		    /// Enum 14 for "14"
		    /// </summary>
		    NUMBER_14 = 14
	    }

        /// <summary>
        /// The one property with a public setter, so it can change after construction. Because it
        /// also feeds Equals and GetHashCode, changing it on an instance already stored in a hash
        /// set or used as a dictionary key leaves that entry filed under its old hash. NUMBER_0 is
        /// not the default of the nullable type, so it is still written; only null is left out.
        /// </summary>
        [DataMember(Name="shiftType", EmitDefaultValue=false)]
        public ShiftTypeEnum? ShiftType { get; set; }
        [DataMember(Name="dutyLocation", EmitDefaultValue=false)]
        public DutyLocation DutyLocation { get; private set; }
        [DataMember(Name="dutyRequirementId", EmitDefaultValue=false)]
        public string DutyRequirementId { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Duty" /> class.
        /// </summary>
        /// <param name="shiftType">.</param>
        public Duty(ShiftTypeEnum? shiftType = default(ShiftTypeEnum?))
        {
            
            // The parameter defaults to null, so new Duty() leaves every property null, and this
            // assignment is the only value the class sets for itself.
            this.ShiftType = shiftType;
        }
        
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Lists every data member in declaration order, each on its own two-space-indented
            // line between the opening "class Duty {" line and the closing brace.
            var sb = new StringBuilder();
            sb.Append("class Duty {\n");
            // Appending a null string adds nothing, so a missing property shows as its label
            // followed directly by the newline, for example "  CustomerName: " and then a line
            // break.
            sb.Append("  CloudStaffId: ").Append(CloudStaffId).Append("\n");
            sb.Append("  CustomerName: ").Append(CustomerName).Append("\n");
            sb.Append("  CustomerShortName: ").Append(CustomerShortName).Append("\n");
            // Nullable values go through the object overload of Append: a null adds nothing and a
            // present value uses its own ToString. The dates a few lines below therefore print in
            // the current culture's format, which differs from the JSON rendering.
            sb.Append("  HomeHealthRosterId: ").Append(HomeHealthRosterId).Append("\n");
            sb.Append("  CustomerCode: ").Append(CustomerCode).Append("\n");
            sb.Append("  ModificationDate: ").Append(ModificationDate).Append("\n");
            sb.Append("  BookingReferenceNumber: ").Append(BookingReferenceNumber).Append("\n");
            sb.Append("  OnDate: ").Append(OnDate).Append("\n");
            sb.Append("  Start: ").Append(Start).Append("\n");
            sb.Append("  End: ").Append(End).Append("\n");
            sb.Append("  ShiftId: ").Append(ShiftId).Append("\n");
            sb.Append("  OwningUnitId: ").Append(OwningUnitId).Append("\n");
            sb.Append("  OwningUnitName: ").Append(OwningUnitName).Append("\n");
            sb.Append("  OwningUnitSiteId: ").Append(OwningUnitSiteId).Append("\n");
            sb.Append("  OwningUnitLocation: ").Append(OwningUnitLocation).Append("\n");
            sb.Append("  RosterLocationId: ").Append(RosterLocationId).Append("\n");
            sb.Append("  WorkTime: ").Append(WorkTime).Append("\n");
            sb.Append("  RestStart: ").Append(RestStart).Append("\n");
            sb.Append("  RestTime: ").Append(RestTime).Append("\n");
            sb.Append("  BlockId: ").Append(BlockId).Append("\n");
            sb.Append("  BlockReferenceNumber: ").Append(BlockReferenceNumber).Append("\n");
            sb.Append("  BlockStart: ").Append(BlockStart).Append("\n");
            sb.Append("  BlockEnd: ").Append(BlockEnd).Append("\n");
            sb.Append("  CanCancel: ").Append(CanCancel).Append("\n");
            sb.Append("  IsVacant: ").Append(IsVacant).Append("\n");
            sb.Append("  GradeId: ").Append(GradeId).Append("\n");
            sb.Append("  GradeTypeId: ").Append(GradeTypeId).Append("\n");
            sb.Append("  GradeTypeCategoryId: ").Append(GradeTypeCategoryId).Append("\n");
            // A List is appended through its ToString, which prints the list's type name rather
            // than its items, so the note texts do not appear in this output; the same holds for
            // RequiredSkillIds below. ToJson does show the items.
            sb.Append("  Notes: ").Append(Notes).Append("\n");
            // Prints whatever the nested type's ToString returns, or nothing when the property is
            // null; DutyLocation below is handled the same way.
            sb.Append("  DutyAssignment: ").Append(DutyAssignment).Append("\n");
            sb.Append("  RequiredSkillIds: ").Append(RequiredSkillIds).Append("\n");
            sb.Append("  RequiredSpeciality: ").Append(RequiredSpeciality).Append("\n");
            sb.Append("  CanDirectBook: ").Append(CanDirectBook).Append("\n");
            sb.Append("  CanExpressInterest: ").Append(CanExpressInterest).Append("\n");
            sb.Append("  InterestExpressed: ").Append(InterestExpressed).Append("\n");
            sb.Append("  ShiftName: ").Append(ShiftName).Append("\n");
            sb.Append("  ShiftShortName: ").Append(ShiftShortName).Append("\n");
            // Prints the member name such as NUMBER_3, not the numeric code that ToJson writes by
            // default.
            sb.Append("  ShiftType: ").Append(ShiftType).Append("\n");
            sb.Append("  DutyLocation: ").Append(DutyLocation).Append("\n");
            sb.Append("  DutyRequirementId: ").Append(DutyRequirementId).Append("\n");
            sb.Append("}\n");
            // Lines end with a plain newline character rather than Environment.NewLine, so the
            // text is the same on every platform.
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Json.NET honours the DataContract and DataMember attributes here, so the keys are
            // the camel-case names from the attributes and null properties are skipped. The output
            // is indented over several lines. Being virtual, this rendering can be replaced by a
            // subclass.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null argument, or an object of another type, makes the cast yield null, which the
            // typed overload turns into false. An instance of a subclass still casts and is
            // compared on these properties alone.
            return this.Equals(input as Duty);
        }

        /// <summary>
        /// Returns true if Duty instances are equal
        /// </summary>
        /// <param name="input">Instance of Duty to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(Duty input)
        {
            // Guards the property reads on input below; a null argument is never equal, whatever
            // this instance holds.
            if (input == null)
                return false;

            // Each clause accepts a pair when == holds, which covers both being null, or when this
            // side is non-null and its Equals accepts the other side. The && chain stops at the
            // first mismatch. For strings and nullable values == already compares by value; the
            // Equals half matters for the nested objects, whose == is identity unless their types
            // overload it. The lists need both sides non-null and SequenceEqual, which compares
            // items in order: ["a","b"] equals ["a","b"] but not ["b","a"], and null never equals
            // an empty list.
            return 
                (
                    this.CloudStaffId == input.CloudStaffId ||
                    (this.CloudStaffId != null &&
                    this.CloudStaffId.Equals(input.CloudStaffId))
                ) && 
                (
                    this.CustomerName == input.CustomerName ||
                    (this.CustomerName != null &&
                    this.CustomerName.Equals(input.CustomerName))
                ) && 
                (
                    this.CustomerShortName == input.CustomerShortName ||
                    (this.CustomerShortName != null &&
                    this.CustomerShortName.Equals(input.CustomerShortName))
                ) && 
                (
                    this.HomeHealthRosterId == input.HomeHealthRosterId ||
                    (this.HomeHealthRosterId != null &&
                    this.HomeHealthRosterId.Equals(input.HomeHealthRosterId))
                ) && 
                (
                    this.CustomerCode == input.CustomerCode ||
                    (this.CustomerCode != null &&
                    this.CustomerCode.Equals(input.CustomerCode))
                ) && 
                (
                    this.ModificationDate == input.ModificationDate ||
                    (this.ModificationDate != null &&
                    this.ModificationDate.Equals(input.ModificationDate))
                ) && 
                (
                    this.BookingReferenceNumber == input.BookingReferenceNumber ||
                    (this.BookingReferenceNumber != null &&
                    this.BookingReferenceNumber.Equals(input.BookingReferenceNumber))
                ) && 
                (
                    this.OnDate == input.OnDate ||
                    (this.OnDate != null &&
                    this.OnDate.Equals(input.OnDate))
                ) && 
                (
                    this.Start == input.Start ||
                    (this.Start != null &&
                    this.Start.Equals(input.Start))
                ) && 
                (
                    this.End == input.End ||
                    (this.End != null &&
                    this.End.Equals(input.End))
                ) && 
                (
                    this.ShiftId == input.ShiftId ||
                    (this.ShiftId != null &&
                    this.ShiftId.Equals(input.ShiftId))
                ) && 
                (
                    this.OwningUnitId == input.OwningUnitId ||
                    (this.OwningUnitId != null &&
                    this.OwningUnitId.Equals(input.OwningUnitId))
                ) && 
                (
                    this.OwningUnitName == input.OwningUnitName ||
                    (this.OwningUnitName != null &&
                    this.OwningUnitName.Equals(input.OwningUnitName))
                ) && 
                (
                    this.OwningUnitSiteId == input.OwningUnitSiteId ||
                    (this.OwningUnitSiteId != null &&
                    this.OwningUnitSiteId.Equals(input.OwningUnitSiteId))
                ) && 
                (
                    this.OwningUnitLocation == input.OwningUnitLocation ||
                    (this.OwningUnitLocation != null &&
                    this.OwningUnitLocation.Equals(input.OwningUnitLocation))
                ) && 
                (
                    this.RosterLocationId == input.RosterLocationId ||
                    (this.RosterLocationId != null &&
                    this.RosterLocationId.Equals(input.RosterLocationId))
                ) && 
                (
                    this.WorkTime == input.WorkTime ||
                    (this.WorkTime != null &&
                    this.WorkTime.Equals(input.WorkTime))
                ) && 
                (
                    this.RestStart == input.RestStart ||
                    (this.RestStart != null &&
                    this.RestStart.Equals(input.RestStart))
                ) && 
                (
                    this.RestTime == input.RestTime ||
                    (this.RestTime != null &&
                    this.RestTime.Equals(input.RestTime))
                ) && 
                (
                    this.BlockId == input.BlockId ||
                    (this.BlockId != null &&
                    this.BlockId.Equals(input.BlockId))
                ) && 
                (
                    this.BlockReferenceNumber == input.BlockReferenceNumber ||
                    (this.BlockReferenceNumber != null &&
                    this.BlockReferenceNumber.Equals(input.BlockReferenceNumber))
                ) && 
                (
                    this.BlockStart == input.BlockStart ||
                    (this.BlockStart != null &&
                    this.BlockStart.Equals(input.BlockStart))
                ) && 
                (
                    this.BlockEnd == input.BlockEnd ||
                    (this.BlockEnd != null &&
                    this.BlockEnd.Equals(input.BlockEnd))
                ) && 
                (
                    this.CanCancel == input.CanCancel ||
                    (this.CanCancel != null &&
                    this.CanCancel.Equals(input.CanCancel))
                ) && 
                (
                    this.IsVacant == input.IsVacant ||
                    (this.IsVacant != null &&
                    this.IsVacant.Equals(input.IsVacant))
                ) && 
                (
                    this.GradeId == input.GradeId ||
                    (this.GradeId != null &&
                    this.GradeId.Equals(input.GradeId))
                ) && 
                (
                    this.GradeTypeId == input.GradeTypeId ||
                    (this.GradeTypeId != null &&
                    this.GradeTypeId.Equals(input.GradeTypeId))
                ) && 
                (
                    this.GradeTypeCategoryId == input.GradeTypeCategoryId ||
                    (this.GradeTypeCategoryId != null &&
                    this.GradeTypeCategoryId.Equals(input.GradeTypeCategoryId))
                ) && 
                (
                    this.Notes == input.Notes ||
                    this.Notes != null &&
                    input.Notes != null &&
                    this.Notes.SequenceEqual(input.Notes)
                ) && 
                (
                    this.DutyAssignment == input.DutyAssignment ||
                    (this.DutyAssignment != null &&
                    this.DutyAssignment.Equals(input.DutyAssignment))
                ) && 
                (
                    this.RequiredSkillIds == input.RequiredSkillIds ||
                    this.RequiredSkillIds != null &&
                    input.RequiredSkillIds != null &&
                    this.RequiredSkillIds.SequenceEqual(input.RequiredSkillIds)
                ) && 
                (
                    this.RequiredSpeciality == input.RequiredSpeciality ||
                    (this.RequiredSpeciality != null &&
                    this.RequiredSpeciality.Equals(input.RequiredSpeciality))
                ) && 
                (
                    this.CanDirectBook == input.CanDirectBook ||
                    (this.CanDirectBook != null &&
                    this.CanDirectBook.Equals(input.CanDirectBook))
                ) && 
                (
                    this.CanExpressInterest == input.CanExpressInterest ||
                    (this.CanExpressInterest != null &&
                    this.CanExpressInterest.Equals(input.CanExpressInterest))
                ) && 
                (
                    this.InterestExpressed == input.InterestExpressed ||
                    (this.InterestExpressed != null &&
                    this.InterestExpressed.Equals(input.InterestExpressed))
                ) && 
                (
                    this.ShiftName == input.ShiftName ||
                    (this.ShiftName != null &&
                    this.ShiftName.Equals(input.ShiftName))
                ) && 
                (
                    this.ShiftShortName == input.ShiftShortName ||
                    (this.ShiftShortName != null &&
                    this.ShiftShortName.Equals(input.ShiftShortName))
                ) && 
                (
                    this.ShiftType == input.ShiftType ||
                    (this.ShiftType != null &&
                    this.ShiftType.Equals(input.ShiftType))
                ) && 
                (
                    this.DutyLocation == input.DutyLocation ||
                    (this.DutyLocation != null &&
                    this.DutyLocation.Equals(input.DutyLocation))
                ) && 
                (
                    this.DutyRequirementId == input.DutyRequirementId ||
                    (this.DutyRequirementId != null &&
                    this.DutyRequirementId.Equals(input.DutyRequirementId))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Multiplying by 59 at each step soon exceeds the int range. unchecked makes the
            // arithmetic wrap instead of throwing, even in a build with overflow checking turned
            // on.
            unchecked // Overflow is fine, just wrap
            {
                // Starts from 41 and, for each non-null property, multiplies by 59 and adds that
                // property's hash. With only CloudStaffId set, to a string whose hash is h, the
                // result is 41 * 59 + h = 2419 + h; with every property null it stays 41. Null
                // properties skip the step entirely rather than adding zero, so which properties
                // are set affects how often the value is multiplied.
                int hashCode = 41;
                if (this.CloudStaffId != null)
                    hashCode = hashCode * 59 + this.CloudStaffId.GetHashCode();
                if (this.CustomerName != null)
                    hashCode = hashCode * 59 + this.CustomerName.GetHashCode();
                if (this.CustomerShortName != null)
                    hashCode = hashCode * 59 + this.CustomerShortName.GetHashCode();
                if (this.HomeHealthRosterId != null)
                    hashCode = hashCode * 59 + this.HomeHealthRosterId.GetHashCode();
                if (this.CustomerCode != null)
                    hashCode = hashCode * 59 + this.CustomerCode.GetHashCode();
                if (this.ModificationDate != null)
                    hashCode = hashCode * 59 + this.ModificationDate.GetHashCode();
                if (this.BookingReferenceNumber != null)
                    hashCode = hashCode * 59 + this.BookingReferenceNumber.GetHashCode();
                if (this.OnDate != null)
                    hashCode = hashCode * 59 + this.OnDate.GetHashCode();
                if (this.Start != null)
                    hashCode = hashCode * 59 + this.Start.GetHashCode();
                if (this.End != null)
                    hashCode = hashCode * 59 + this.End.GetHashCode();
                if (this.ShiftId != null)
                    hashCode = hashCode * 59 + this.ShiftId.GetHashCode();
                if (this.OwningUnitId != null)
                    hashCode = hashCode * 59 + this.OwningUnitId.GetHashCode();
                if (this.OwningUnitName != null)
                    hashCode = hashCode * 59 + this.OwningUnitName.GetHashCode();
                if (this.OwningUnitSiteId != null)
                    hashCode = hashCode * 59 + this.OwningUnitSiteId.GetHashCode();
                if (this.OwningUnitLocation != null)
                    hashCode = hashCode * 59 + this.OwningUnitLocation.GetHashCode();
                if (this.RosterLocationId != null)
                    hashCode = hashCode * 59 + this.RosterLocationId.GetHashCode();
                if (this.WorkTime != null)
                    hashCode = hashCode * 59 + this.WorkTime.GetHashCode();
                if (this.RestStart != null)
                    hashCode = hashCode * 59 + this.RestStart.GetHashCode();
                if (this.RestTime != null)
                    hashCode = hashCode * 59 + this.RestTime.GetHashCode();
                if (this.BlockId != null)
                    hashCode = hashCode * 59 + this.BlockId.GetHashCode();
                if (this.BlockReferenceNumber != null)
                    hashCode = hashCode * 59 + this.BlockReferenceNumber.GetHashCode();
                if (this.BlockStart != null)
                    hashCode = hashCode * 59 + this.BlockStart.GetHashCode();
                if (this.BlockEnd != null)
                    hashCode = hashCode * 59 + this.BlockEnd.GetHashCode();
                if (this.CanCancel != null)
                    hashCode = hashCode * 59 + this.CanCancel.GetHashCode();
                if (this.IsVacant != null)
                    hashCode = hashCode * 59 + this.IsVacant.GetHashCode();
                if (this.GradeId != null)
                    hashCode = hashCode * 59 + this.GradeId.GetHashCode();
                if (this.GradeTypeId != null)
                    hashCode = hashCode * 59 + this.GradeTypeId.GetHashCode();
                if (this.GradeTypeCategoryId != null)
                    hashCode = hashCode * 59 + this.GradeTypeCategoryId.GetHashCode();
                // Lists are hashed by content to match SequenceEqual: seed 17, then h * 31 plus
                // each item's hash, with null items counted as 0. Notes ["x"] with hash x gives 17
                // * 31 + x = 527 + x. An empty list gives 17, which still alters the result, so
                // null and empty lists hash apart just as Equals separates them.
                if (this.Notes != null)
                    hashCode = hashCode * 59 + this.Notes.Aggregate(17, (h, s) => h * 31 + (s != null ? s.GetHashCode() : 0));
                if (this.DutyAssignment != null)
                    hashCode = hashCode * 59 + this.DutyAssignment.GetHashCode();
                // The same content hash for the skill ids, so instances holding equal items in the
                // same order contribute the same value.
                if (this.RequiredSkillIds != null)
                    hashCode = hashCode * 59 + this.RequiredSkillIds.Aggregate(17, (h, s) => h * 31 + (s != null ? s.GetHashCode() : 0));
                if (this.RequiredSpeciality != null)
                    hashCode = hashCode * 59 + this.RequiredSpeciality.GetHashCode();
                if (this.CanDirectBook != null)
                    hashCode = hashCode * 59 + this.CanDirectBook.GetHashCode();
                if (this.CanExpressInterest != null)
                    hashCode = hashCode * 59 + this.CanExpressInterest.GetHashCode();
                if (this.InterestExpressed != null)
                    hashCode = hashCode * 59 + this.InterestExpressed.GetHashCode();
                if (this.ShiftName != null)
                    hashCode = hashCode * 59 + this.ShiftName.GetHashCode();
                if (this.ShiftShortName != null)
                    hashCode = hashCode * 59 + this.ShiftShortName.GetHashCode();
                // The nullable enum hashes by its underlying value, so NUMBER_0 adds 0 but still
                // multiplies the running value by 59, whereas null skips the step.
                if (this.ShiftType != null)
                    hashCode = hashCode * 59 + this.ShiftType.GetHashCode();
                // Relies on the nested type's GetHashCode agreeing with its Equals; otherwise two
                // Duty objects that compare equal could hash differently.
                if (this.DutyLocation != null)
                    hashCode = hashCode * 59 + this.DutyLocation.GetHashCode();
                if (this.DutyRequirementId != null)
                    hashCode = hashCode * 59 + this.DutyRequirementId.GetHashCode();
                // The result changes whenever any property used above changes, so it describes the
                // instance only as it stands at the moment of the call.
                return hashCode;
            }
        }

    }
}
