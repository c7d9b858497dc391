using UnityEngine;

namespace Common.Managers.States
{
    /// <summary>
    /// A state of the StateMachineManager's stack; subclasses override the hooks they need.
    /// </summary>
    public class State : MonoBehaviour
    {
        public virtual void StartState(StartParameter startParameter)
        {
        }

        public virtual void UpdateState()
        {
        }

        public virtual void FreezeState()
        {
        }

        public virtual void UnfreezeState()
        {
        }

        public virtual void FinishState()
        {
        }
    }
}
