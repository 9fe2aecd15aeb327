using System.Xml.Serialization;

namespace Loop.Core.Roster.Enums
{
    /// <summary>
    /// No XmlEnum attributes here, so XML output uses member names, unlike the SolveZoODataEnums
    /// copy.
    /// </summary>
    public enum CompetenceType
    {
        TakeCharge = 0,
        PINReg = 1,
        CRBCheck = 2,
        Normal = 3
    }
}
