/*
 * Sexual orientation values with explicit codes 0 to 3, ending with unknown.
 */
namespace FyberPlugin
{
    public enum UserSexualOrientation
    {
        straight = 0,
        bisexual = 1,
        gay = 2,
        unknown = 3
    }
}
