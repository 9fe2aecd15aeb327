using System;

namespace Loop.Core.Utility
{
    /// <summary>
    /// Tells the linker to keep the marked type or member; AllMembers keeps every member of a type,
    /// so JSON DTOs read only through reflection are not trimmed away.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;

        public bool Conditional;
    }
}
