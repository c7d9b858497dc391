/*
 * Gender values with explicit codes: male 0, female 1, other 2.
 */
namespace FyberPlugin
{
    public enum UserGender
    {
        male = 0,
        female = 1,
        other = 2
    }
}
