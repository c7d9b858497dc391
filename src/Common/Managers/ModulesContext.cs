namespace Common.Managers
{
    /// <summary>
    /// Player state that the modules' rules depend on.
    /// </summary>
    public class ModulesContext
    {
        public bool isAdsFree;
    }
}
