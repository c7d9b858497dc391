/*
 * Connection types with explicit codes: wifi 0 and three_g 1.
 */
namespace FyberPlugin
{
    public enum UserConnection
    {
        wifi = 0,
        three_g = 1
    }
}
