/*
 * Plain data shapes that Newtonsoft.Json maps to and from JSON. Each property has a JsonProperty
 * attribute that fixes its camelCase key, so renaming a C# property leaves the wire format alone,
 * while editing a PropertyName string changes it. Most types come in pairs: an unversioned class
 * and a V1 class. Some pairs share a key but differ in element type, and some V1 classes use a
 * different key or nest wrapper objects instead of arrays. PrivateSection and PrivateSectionV1
 * group postings, skills and work contract data, partly using types from this file. No class
 * validates its input, and keys missing from the JSON leave properties null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    public class PayFlagData
    {
        /// <summary>
        /// Json.NET builds instances through this public parameterless constructor, so every
        /// property starts null and is set only for keys present in the JSON. A bare new
        /// PayFlagData() binds here rather than to the optional-parameter overload, because C#
        /// prefers the candidate that needs no default arguments; both leave the same null state.
        /// </summary>
        public PayFlagData() { }
        /// <summary>
        /// Stores the caller's list reference as is, so later changes to that list show up through
        /// this object.
        /// </summary>
        public PayFlagData(IList<DutyAssignmentPayFlagAndCategory> dutyAssignmentPayFlagAndCategory = null)
        {
            this.DutyAssignmentPayFlagAndCategory = dutyAssignmentPayFlagAndCategory;
        }
        /// <summary>
        /// A missing key and an explicit JSON null both leave this null, while an empty JSON array
        /// gives an empty list.
        /// </summary>
        [JsonProperty(PropertyName = "dutyAssignmentPayFlagAndCategory")]
        public IList<DutyAssignmentPayFlagAndCategory> DutyAssignmentPayFlagAndCategory { get; set; }
    }

    /// <summary>
    /// Same key as PayFlagData but with V1 elements, so the class chosen at deserialization decides
    /// which element type each array entry becomes.
    /// </summary>
    public class PayFlagDataPayFlagDataV1
    {
        public PayFlagDataPayFlagDataV1() { }
        public PayFlagDataPayFlagDataV1(IList<DutyAssignmentPayFlagAndCategoryDutyAssignmentPayFlagAndCategoryV1> dutyAssignmentPayFlagAndCategory = null)
        {
            this.DutyAssignmentPayFlagAndCategory = dutyAssignmentPayFlagAndCategory;
        }
        [JsonProperty(PropertyName = "dutyAssignmentPayFlagAndCategory")]
        public IList<DutyAssignmentPayFlagAndCategoryDutyAssignmentPayFlagAndCategoryV1> DutyAssignmentPayFlagAndCategory { get; set; }
    }
    /// <summary>
    /// Wrapper for the unversioned pay flag list, keyed "solveZoPayFlag" on the wire.
    /// </summary>
    public class PayFlags
    {
        public PayFlags() { }
        public PayFlags(IList<SolveZoPayFlag> solveZoPayFlag = null)
        {
            this.SolveZoPayFlag = solveZoPayFlag;
        }
        [JsonProperty(PropertyName = "solveZoPayFlag")]
        public IList<SolveZoPayFlag> SolveZoPayFlag { get; set; }
    }

    /// <summary>
    /// Uses the same solveZoPayFlag key as PayFlags; only the element type differs, so both classes
    /// fit the same outer JSON shape.
    /// </summary>
    public class PayFlagsPayFlagsV1
    {
        public PayFlagsPayFlagsV1() { }
        public PayFlagsPayFlagsV1(IList<SolveZoPayFlagSolveZoPayFlagV1> solveZoPayFlag = null)
        {
            this.SolveZoPayFlag = solveZoPayFlag;
        }
        [JsonProperty(PropertyName = "solveZoPayFlag")]
        public IList<SolveZoPayFlagSolveZoPayFlagV1> SolveZoPayFlag { get; set; }
    }

    /// <summary>
    /// Rest period list under the key "solveZoRestPeriodInfo"; a missing key deserializes to null,
    /// not to an empty list.
    /// </summary>
    public class PersonalRestPeriodsRestPeriods
    {
        public PersonalRestPeriodsRestPeriods() { }
        public PersonalRestPeriodsRestPeriods(IList<SolveZoRestPeriodInfo> solveZoRestPeriodInfo = null)
        {
            this.SolveZoRestPeriodInfo = solveZoRestPeriodInfo;
        }
        [JsonProperty(PropertyName = "solveZoRestPeriodInfo")]
        public IList<SolveZoRestPeriodInfo> SolveZoRestPeriodInfo { get; set; }
    }

    /// <summary>
    /// Keeps the solveZoRestPeriodInfo key of the unversioned class and changes only the element
    /// type.
    /// </summary>
    public class PersonalRestPeriodsRestPeriodsV1
    {
        public PersonalRestPeriodsRestPeriodsV1() { }
        public PersonalRestPeriodsRestPeriodsV1(IList<SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1> solveZoRestPeriodInfo = null)
        {
            this.SolveZoRestPeriodInfo = solveZoRestPeriodInfo;
        }
        [JsonProperty(PropertyName = "solveZoRestPeriodInfo")]
        public IList<SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1> SolveZoRestPeriodInfo { get; set; }
    }

    /// <summary>
    /// UploadedDate is held as a string rather than a DateTime, so callers must parse it
    /// themselves. PersonPhoto has the same keys and types as Photo and PhotoPhotoV1.
    /// </summary>
    public class PersonPhoto
    {
        public PersonPhoto() { }
        public PersonPhoto(string photoData = null, string personId = null, string uploadedDate = null)
        {
            this.PhotoData = photoData;
            this.PersonId = personId;
            this.UploadedDate = uploadedDate;
        }
        [JsonProperty(PropertyName = "photoData")]
        public string PhotoData { get; set; }
        [JsonProperty(PropertyName = "personId")]
        public string PersonId { get; set; }
        [JsonProperty(PropertyName = "uploadedDate")]
        public string UploadedDate { get; set; }
    }

    public class PersonPostings
    {
        public PersonPostings() { }
        /// <summary>
        /// Every argument defaults to null, so callers can name only what they have. For example,
        /// new PersonPostings(unitId: 4, validTo: end) leaves PostingName, UnitName, PostingID,
        /// ValidFrom and IsInBankUnit null.
        /// </summary>
        public PersonPostings(int? unitId = null, string postingName = null, string unitName = null, int? postingID = null, System.DateTime? validFrom = null, System.DateTime? validTo = null, bool? isInBankUnit = null)
        {
            this.UnitId = unitId;
            this.PostingName = postingName;
            this.UnitName = unitName;
            this.PostingID = postingID;
            this.ValidFrom = validFrom;
            this.ValidTo = validTo;
            this.IsInBankUnit = isInBankUnit;
        }
        [JsonProperty(PropertyName = "unitId")]
        public int? UnitId { get; set; }
        [JsonProperty(PropertyName = "postingName")]
        public string PostingName { get; set; }
        [JsonProperty(PropertyName = "unitName")]
        public string UnitName { get; set; }
        [JsonProperty(PropertyName = "postingID")]
        public int? PostingID { get; set; }
        /// <summary>
        /// Json.NET converts date strings into these nullable DateTime values; null means the bound
        /// was absent or null in the JSON. The class does not check that ValidFrom precedes
        /// ValidTo.
        /// </summary>
        [JsonProperty(PropertyName = "validFrom")]
        public System.DateTime? ValidFrom { get; set; }
        [JsonProperty(PropertyName = "validTo")]
        public System.DateTime? ValidTo { get; set; }
        /// <summary>
        /// Nullable so that three states survive a round trip: true, false and not given.
        /// </summary>
        [JsonProperty(PropertyName = "isInBankUnit")]
        public bool? IsInBankUnit { get; set; }
    }
    /// <summary>
    /// Unlike PersonPostings, the validity dates stay strings, so any range check needs explicit
    /// parsing by the caller.
    /// </summary>
    public class PersonSkills
    {
        public PersonSkills() { }
        public PersonSkills(string name = null, string cluster = null, string type = null, string validFrom = null, string validTo = null)
        {
            this.Name = name;
            this.Cluster = cluster;
            this.Type = type;
            this.ValidFrom = validFrom;
            this.ValidTo = validTo;
        }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "cluster")]
        public string Cluster { get; set; }
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
        [JsonProperty(PropertyName = "validFrom")]
        public string ValidFrom { get; set; }
        [JsonProperty(PropertyName = "validTo")]
        public string ValidTo { get; set; }
    }
    /// <summary>
    /// Photo is not related to PersonPhoto or PhotoPhotoV1 by inheritance, so converting between
    /// them means copying each property.
    /// </summary>
    public class Photo
    {
        public Photo() { }
        public Photo(string photoData = null, string personId = null, string uploadedDate = null)
        {
            this.PhotoData = photoData;
            this.PersonId = personId;
            this.UploadedDate = uploadedDate;
        }
        [JsonProperty(PropertyName = "photoData")]
        public string PhotoData { get; set; }
        [JsonProperty(PropertyName = "personId")]
        public string PersonId { get; set; }
        [JsonProperty(PropertyName = "uploadedDate")]
        public string UploadedDate { get; set; }
    }
    public class PhotoPhotoV1
    {
        public PhotoPhotoV1() { }
        public PhotoPhotoV1(string photoData = null, string personId = null, string uploadedDate = null)
        {
            this.PhotoData = photoData;
            this.PersonId = personId;
            this.UploadedDate = uploadedDate;
        }
        [JsonProperty(PropertyName = "photoData")]
        public string PhotoData { get; set; }
        [JsonProperty(PropertyName = "personId")]
        public string PersonId { get; set; }
        [JsonProperty(PropertyName = "uploadedDate")]
        public string UploadedDate { get; set; }
    }
    /// <summary>
    /// Unversioned postings wrapper keyed "solveZoPersonPostingsOData".
    /// </summary>
    public class Postings
    {
        public Postings() { }
        public Postings(IList<SolveZoPersonPostingsOData> solveZoPersonPostingsOData = null)
        {
            this.SolveZoPersonPostingsOData = solveZoPersonPostingsOData;
        }
        [JsonProperty(PropertyName = "solveZoPersonPostingsOData")]
        public IList<SolveZoPersonPostingsOData> SolveZoPersonPostingsOData { get; set; }
    }

    /// <summary>
    /// Unlike Postings, the V1 list is read from the key personUnits rather than
    /// solveZoPersonPostingsOData, so a payload carrying only the old key leaves PersonUnits null.
    /// </summary>
    public class PostingsPostingsV1
    {
        public PostingsPostingsV1() { }
        public PostingsPostingsV1(IList<SolveZoPersonPostingsODataSolveZoPersonPostingsODataV1> personUnits = null)
        {
            this.PersonUnits = personUnits;
        }
        [JsonProperty(PropertyName = "personUnits")]
        public IList<SolveZoPersonPostingsODataSolveZoPersonPostingsODataV1> PersonUnits { get; set; }
    }

    /// <summary>
    /// Each of the three keys (workContracts, skills, postings) holds a JSON array of entries.
    /// </summary>
    public class PrivateSection
    {
        public PrivateSection() { }
        public PrivateSection(IList<WorkContracts> workContracts = null, IList<PersonSkills> skills = null, IList<PersonPostings> postings = null)
        {
            this.WorkContracts = workContracts;
            this.Skills = skills;
            this.Postings = postings;
        }
        [JsonProperty(PropertyName = "workContracts")]
        public IList<WorkContracts> WorkContracts { get; set; }
        [JsonProperty(PropertyName = "skills")]
        public IList<PersonSkills> Skills { get; set; }
        [JsonProperty(PropertyName = "postings")]
        public IList<PersonPostings> Postings { get; set; }
    }
    /// <summary>
    /// Uses the same three keys as PrivateSection, but each holds a wrapper object rather than an
    /// array. For postings, the JSON nests as postings, then personUnits, then the array, so a bare
    /// array under these keys does not fit this class.
    /// </summary>
    public class PrivateSectionV1
    {
        public PrivateSectionV1() { }
        public PrivateSectionV1(SolveZoPersonWorkContractsODataWorkContractsV1 workContracts = null, SkillsSkillsV1 skills = null, PostingsPostingsV1 postings = null)
        {
            this.WorkContracts = workContracts;
            this.Skills = skills;
            this.Postings = postings;
        }
        [JsonProperty(PropertyName = "workContracts")]
        public SolveZoPersonWorkContractsODataWorkContractsV1 WorkContracts { get; set; }
        [JsonProperty(PropertyName = "skills")]
        public SkillsSkillsV1 Skills { get; set; }
        [JsonProperty(PropertyName = "postings")]
        public PostingsPostingsV1 Postings { get; set; }
    }
}
