namespace Common.Managers.States
{
    /// <summary>
    /// What a state is started with; states here take none.
    /// </summary>
    public class StartParameter
    {
    }
}
