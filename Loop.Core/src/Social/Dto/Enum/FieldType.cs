/*
 * Names three field kinds, bio, mobile number and password, numbered from 0.
 */
namespace Loop.Core.Social.Dto.Enum
{
    public enum FieldType
    {
        Bio,
        MobileNumber,
        Password
    }
}
