/*
 * Profile info value kinds start at 1, so PhoneNumber is 2.
 */
namespace Loop.Core.Social.Dto.Enum
{
    public enum ProfileInfoType
    {
        PlainText = 1,
        PhoneNumber,
    }
}
