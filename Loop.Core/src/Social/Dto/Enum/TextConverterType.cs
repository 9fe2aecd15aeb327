/*
 * Lists text conversions; ToUpper is the only member, with value 0.
 */
namespace Loop.Core.Social.Dto.Enum
{
    public enum TextConverterType
    {
        ToUpper,
    }
}
