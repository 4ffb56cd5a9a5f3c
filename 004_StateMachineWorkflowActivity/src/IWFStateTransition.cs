/*
 * Declares the three events that move a car between states.
 */
namespace StateMachineWorkflowActivity
{
    public interface IWFStateTransition
    {
        void SubmitRun();
        void SubmitSlowDown();
        void SubmitStop();
    }
}
