/*
 * Defines the data-contract shapes of external calendars: ExternalCalendar as it is read back, and
 * the add, edit and hide commands that change calendars. Each DataMember gives a member its
 * lower-case wire name. With EmitDefaultValue = false, a null member is left out of the output, so
 * a command carries only the fields that were set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// An external (iCalendar) calendar the user subscribes to. Colour is the decimal text of a
    /// 32-bit ARGB value.
    /// </summary>
    [DataContract]
    public class ExternalCalendar
    {
        /// <summary>
        /// A null Id is left out of the payload rather than written as null.
        /// </summary>
        [DataMember(Name = "id", EmitDefaultValue = false)]
        public Guid? Id { get; set; }

        [DataMember(Name = "link", EmitDefaultValue = false)]
        public string Link { get; set; }

        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Name = "colour", EmitDefaultValue = false)]
        public string Colour { get; set; }

        [DataMember(Name = "createdBy", EmitDefaultValue = false)]
        public string CreatedBy { get; set; }

        /// <summary>
        /// The default of bool? is null, so only a null Enabled is left out; false is still
        /// written.
        /// </summary>
        [DataMember(Name = "enabled", EmitDefaultValue = false)]
        public bool? Enabled { get; set; }

        [DataMember(Name = "lastModified", EmitDefaultValue = false)]
        public DateTime? LastModified { get; set; }
    }

    [DataContract]
    public class AddExternalCalendarCommand
    {
        /// <summary>
        /// Every parameter is optional, so this constructor also serves as a parameterless one; any
        /// value not passed stays null and is not emitted.
        /// </summary>
        public AddExternalCalendarCommand(string link = default, string name = default, string colour = default)
        {
            Link = link;
            Name = name;
            Colour = colour;
        }

        [DataMember(Name = "link", EmitDefaultValue = false)]
        public string Link { get; set; }

        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Name = "colour", EmitDefaultValue = false)]
        public string Colour { get; set; }
    }

    [DataContract]
    public class EditExternalCalendarCommand
    {
        /// <summary>
        /// An Id left null is omitted, so the command then names no calendar to edit.
        /// </summary>
        public EditExternalCalendarCommand(Guid? id = default, string name = default, string colour = default)
        {
            Id = id;
            Name = name;
            Colour = colour;
        }

        [DataMember(Name = "id", EmitDefaultValue = false)]
        public Guid? Id { get; set; }

        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Name = "colour", EmitDefaultValue = false)]
        public string Colour { get; set; }
    }

    /// <summary>
    /// Shows or hides calendars: each entry sends its id with the Enabled value it should have.
    /// </summary>
    [DataContract]
    public class HideExternalCalendarCommand
    {
        /// <summary>
        /// With no list passed, Calendars stays null and the "calendars" member is omitted
        /// entirely.
        /// </summary>
        public HideExternalCalendarCommand(List<SingleCalendar> calendars = default)
        {
            Calendars = calendars;
        }

        [DataMember(Name = "calendars", EmitDefaultValue = false)]
        public List<SingleCalendar> Calendars { get; set; }
    }
}
