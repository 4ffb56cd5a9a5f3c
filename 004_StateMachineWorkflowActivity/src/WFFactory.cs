/*
 * Assembles a CarWF for a car by attaching the car, a ServicesProvider notification service and a
 * WFContextWrapper, and returns the result.
 */
using System;
using Domain;

namespace StateMachineWorkflowActivity
{
    public class WFFactory : IWFFactory
    {
        #region IWFFactory Members
        /// <summary>
        /// Initialize the State Machine according to the current state of the Car-Entity
        /// </summary>
        /// <param name="carEntity"></param>
        /// <returns>Instance of ICarWF</returns>
        CarWF IWFFactory.StartWorkFlowStateMachine(Car carEntity)
        {
            CarWF carWF = null;
            try
            {
                carWF = new CarWF();
                // The car must be set before the wrapper is built, because the wrapper's
                // constructor reads CarEntity.State to choose the starting state; a null carEntity
                // makes that read throw.
                carWF.CarEntity = carEntity;

                ServicesProvider.IServiceStateChangeAction serviceStateChangeAction = new ServicesProvider.ServiceStateChangeAction();
                carWF.ServiceStateChangeAction = serviceStateChangeAction;

                IWFStateTransition wfStateTransition = new WFContextWrapper(carWF);
                carWF.WFStateTransition = wfStateTransition;
            }
            catch(Exception e)
            {
                throw e;
            }
            return carWF;
        }
        #endregion
    }
}
