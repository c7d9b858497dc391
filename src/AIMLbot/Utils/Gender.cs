/*
 * Declares gender values, with Unknown at -1 ahead of Female 0 and Male 1.
 */
namespace AIMLbot.Utils
{
    public enum Gender
    {
        Unknown = -1,
        Female = 0,
        Male =1
    }
}
