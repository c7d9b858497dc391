using System.Collections.Generic;
using Common.Managers.States;

namespace Common.Managers
{
    /// <summary>
    /// A stack of states found on this object or its children. Only the top one runs; the ones
    /// below are frozen until it is popped.
    /// </summary>
    public class StateMachineManager : Manager
    {
        private readonly Stack<State> states = new Stack<State>();

        public void SetState<T>() where T : State
        {
            T state = GetComponentInChildren<T>(true);
            if (states.Count > 0)
            {
                states.Peek().FreezeState();
            }
            states.Push(state);
            state.StartState(null);
        }

        /// <summary>
        /// Throws InvalidOperationException when no state is on the stack.
        /// </summary>
        public void PopState()
        {
            State finished = states.Pop();
            finished.FinishState();
            if (states.Count > 0)
            {
                states.Peek().UnfreezeState();
            }
        }

        void Update()
        {
            if (states.Count > 0)
            {
                states.Peek().UpdateState();
            }
        }
    }
}
