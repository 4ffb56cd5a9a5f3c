/*
 * Contract for handling a car's move from one state to another.
 */
using Domain;
using static Domain.Utilities;

namespace ServicesProvider
{
	public interface IServiceStateChangeAction
	{
		void UpdateState(Car car, CarState currentState, CarState previousState);
	}
}
