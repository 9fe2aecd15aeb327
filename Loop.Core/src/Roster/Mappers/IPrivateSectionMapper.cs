/*
 * Declares three overloads that map different private section DTO shapes to the same
 * PrivateSectionModel. The compiler picks the overload by the argument's static type.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Personal;

namespace Loop.Core.Roster.Mappers
{
    public interface IPrivateSectionMapper
    {
        PrivateSectionModel MapPrivateSection(PrivateSection privateSection);

        PrivateSectionModel MapPrivateSection(PrivateSectionV1 privateSection);

        PrivateSectionModel MapPrivateSection(LoopPrivateSection privateSection);
    }
}
