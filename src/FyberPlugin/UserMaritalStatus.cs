/*
 * Marital statuses with explicit integer codes, from single 0 to engaged 4.
 */
namespace FyberPlugin
{
    public enum UserMaritalStatus
    {
        single = 0,
        relationship = 1,
        married = 2,
        divorced = 3,
        engaged = 4
    }
}
