/*
 * Implements the state-change contract by passing each transition, with both states, straight to
 * the data layer to be stored.
 */
using Domain;
using static Domain.Utilities;
using DataAccess;

namespace ServicesProvider
{
	#region ServiceStateChangeAction

	public class ServiceStateChangeAction : IServiceStateChangeAction 
	{
		public ServiceStateChangeAction()
		{
		}

		#region UpdateState		

		/// <summary>
		/// Explicit implementation, so it can only be called through an IServiceStateChangeAction
		/// reference.
		/// </summary>
		void IServiceStateChangeAction.UpdateState(Car car, CarState currentState, CarState previousState)
		{
			DataProvider.PersistWorkFlowStateMachine(car, currentState, previousState);

			return;
		}

		#endregion
	}

	#endregion
}
