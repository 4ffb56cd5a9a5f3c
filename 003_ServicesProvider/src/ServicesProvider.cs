/*
 * Implements the dashboard contract by returning whatever table the data layer's static provider
 * produces, with no processing here.
 */
using System.Data;
using Domain;
using static Domain.Utilities;
using DataAccess;

namespace ServicesProvider
{
	#region ServicesProvider
	
	public class ServicesProvider : IServicesProvider
	{		
		#region GetCarDashboardInfo

		public DataTable GetCarDashboardInfo()
		{
			return DataProvider.GetCarDashboardInfo();
		}

		#endregion
	}
	
		#endregion
}
