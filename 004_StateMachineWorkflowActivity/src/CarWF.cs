/*
 * Acts as the owner object the state machine calls back into: it holds the Car, forwards each
 * transition request to the attached IWFStateTransition, and forwards each state-change
 * notification to the attached IServiceStateChangeAction. Both collaborators are set through
 * write-only properties and must be assigned before any Submit or UpdateState call, or the
 * forwarding throws NullReferenceException.
 */
using Domain;
using static Domain.Utilities;

namespace StateMachineWorkflowActivity
{
    public class CarWF : ICarWF, ServicesProvider.IServiceStateChangeAction, IWFStateTransition
    {
        private IWFStateTransition m_WFStateTransition;
        private ServicesProvider.IServiceStateChangeAction m_ServiceStateChangeAction;

        #region Properties

        /// <summary>
        /// Shares m_Car with the explicit ICarWF.CarEntity, so both views read and write the same
        /// Car.
        /// </summary>
        public Car CarEntity
        {
            get { return m_Car; }
            set { m_Car = value; }
        }

        public ServicesProvider.IServiceStateChangeAction ServiceStateChangeAction
        {
            set { m_ServiceStateChangeAction = value; }
        }

        public IWFStateTransition WFStateTransition
        {
            set { m_WFStateTransition = value; }
        }

        #endregion Properties

        #region IWFStateTransition Members

        public void SubmitRun()
        {
            m_WFStateTransition.SubmitRun();
        }

        public void SubmitSlowDown()
        {
            m_WFStateTransition.SubmitSlowDown();
        }

        public void SubmitStop()
        {
            m_WFStateTransition.SubmitStop();
        }

        #endregion IWFStateTransition Members

        #region IServiceStateChangeAction Members

        /// <summary>
        /// Called by the context's states after they have exited the old state; the new state comes
        /// before the previous one in the argument list.
        /// </summary>
        public void UpdateState(Domain.Car car, Domain.Utilities.CarState currentState, Domain.Utilities.CarState previousState)
        {
            m_ServiceStateChangeAction.UpdateState(car, currentState, previousState);
        }

        #endregion IServiceStateChangeAction Members

        #region ICarWF Members

        Domain.Car ICarWF.CarEntity
        {
            get
            {
                return m_Car;
            }
            set
            {
                m_Car = value;
            }
        }

        #endregion ICarWF Members

        private Car m_Car = null;

    }
}
