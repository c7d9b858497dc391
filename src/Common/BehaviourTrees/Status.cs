/*
 * Behaviour-tree outcomes SUCCESS, FAILURE and RUNNING, with default values 0 to 2.
 */
namespace Common.BehaviourTrees
{
    public enum Status
    {
        SUCCESS,
        FAILURE,
        RUNNING
    }
}
