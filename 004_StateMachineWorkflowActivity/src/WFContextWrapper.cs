/*
 * Adapts CarWFContext to IWFStateTransition. It builds a context for the given CarWF, moves that
 * context to the state matching the car's current CarState, and then forwards each Submit call to
 * it.
 */
using StateMachineWorkflowActivity;
using static Domain.Utilities;

namespace StateMachineWorkflowActivity
{
    public class WFContextWrapper : IWFStateTransition
    {
        private CarWFContext m_CarWFContext = null;
        public WFContextWrapper(CarWF owner)
        {
            m_CarWFContext = new CarWFContext(owner);
            SynchronizeState(owner);
        }

        /// <summary>
        /// A CarState outside the four cases leaves the context at Start, where its constructor put
        /// it. owner.CarEntity must be non-null, or reading its State throws.
        /// </summary>
        private void SynchronizeState(CarWF owner)
        {
            switch (owner.CarEntity.State)
            {
                case CarState.Start:
                    m_CarWFContext.SetState(CarWFContext.MainMap.Start);
                    break;
                case CarState.Run:
                    m_CarWFContext.SetState(CarWFContext.MainMap.Run);
                    break;
                case CarState.SlowDown:
                    m_CarWFContext.SetState(CarWFContext.MainMap.SlowDown);
                    break;
                case CarState.Stop:
                    m_CarWFContext.SetState(CarWFContext.MainMap.Stop);
                    break;
            }
        }

        /// <summary>
        /// Implemented explicitly, so these are callable only through an IWFStateTransition
        /// reference.
        /// </summary>
        void IWFStateTransition.SubmitRun()
        {
            m_CarWFContext.SubmitRun();
        }

        void IWFStateTransition.SubmitSlowDown()
        {
            m_CarWFContext.SubmitSlowDown();
        }

        void IWFStateTransition.SubmitStop()
        {
            m_CarWFContext.SubmitStop();
        }
    }
}
