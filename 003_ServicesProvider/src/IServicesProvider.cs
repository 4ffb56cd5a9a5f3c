/*
 * Contract for supplying car dashboard data as a single DataTable.
 */
using System.Data;
using Domain;
using static Domain.Utilities;

namespace ServicesProvider
{
	public interface IServicesProvider
	{
		DataTable GetCarDashboardInfo();
	}
}
