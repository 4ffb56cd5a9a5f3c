/*
 * Combines the transition and notification contracts with access to the Car being driven.
 */
using Domain;
using ServicesProvider;
namespace StateMachineWorkflowActivity
{
    public interface ICarWF : IServiceStateChangeAction, IWFStateTransition
    {
        Car CarEntity { get; set; }
    }
}
