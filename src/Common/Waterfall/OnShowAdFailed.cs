/*
 * Parameterless callback type, so a failure report carries no reason or ad details.
 */
namespace Common.Waterfall
{
    public delegate void OnShowAdFailed();
}
