// Stand-in for the statemap runtime, which no registry serves: only the members that
// CarWFContext and WFContextWrapper call, written from those calls.
using System;
using System.Collections.Generic;

namespace statemap
{
    public abstract class FSMContext
    {
        protected State _state;
        protected Stack<State> _stateStack = new Stack<State>();
        protected string _transition = "";

        public string GetTransition()
        {
            return _transition;
        }

        public void SetState(State state)
        {
            _state = state;
        }

        public void ClearState()
        {
            _state = null;
        }

        /// <summary>
        /// The current state, when there is one, goes onto the stack and the given state becomes
        /// current.
        /// </summary>
        public void PushState(State state)
        {
            if (_state != null)
                _stateStack.Push(_state);
            _state = state;
        }
    }

    public abstract class State
    {
        protected State(string name, int id)
        {
            Name = name;
            Id = id;
        }

        public string Name { get; }
        public int Id { get; }
    }

    public class TransitionUndefinedException : Exception
    {
        public TransitionUndefinedException(string message) : base(message) { }
    }

    public class StateUndefinedException : Exception
    {
    }
}
