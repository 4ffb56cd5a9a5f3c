using Domain;

namespace StateMachineWorkflowActivity
{
    public interface IWFFactory
    {
        /// <summary>
        /// Initializes the State Machine according to the current state of the CarEntity
        /// </summary>
        /// <param name="carEntity"></param>
        /// <returns>Instance of ICarWF</returns>
        CarWF StartWorkFlowStateMachine(Car carEntity);
    }
}
