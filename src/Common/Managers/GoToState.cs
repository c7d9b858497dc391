/*
 * Lists the destinations None, Crafting and Blueprints, with None as the default value 0.
 */
namespace Common.Managers
{
    public enum GoToState
    {
        None,
        Crafting,
        Blueprints
    }
}
