/*
 * Records car workflow state transitions and reads the car dashboard, each through one SQL Server
 * stored procedure. Both static methods build a new connection from the ConnectionString app
 * setting, run one command and close the connection. On any exception they close the connection if
 * one was created, then rethrow. The class keeps no state between calls, so the methods can be
 * called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace DataAccess
{
    public class DataProvider
    {       
        #region Common Methods

        /// <summary>
        /// Method is used to persist state machine
        /// </summary>
        /// <param name="car">object of Car</param>
        /// <param name="currentState">Current state</param>
        /// <param name="previousState">Previous state</param>        
        public static void PersistWorkFlowStateMachine(Domain.Car car, Domain.Utilities.CarState currentState, Domain.Utilities.CarState previousState)
        {
            SqlConnection sqlconn = null;
            try
            {
                // If the ConnectionString setting is absent, calling ToString on it throws before
                // any connection exists, so the catch skips Close and only rethrows.
                sqlconn = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString());
                sqlconn.Open();
                SqlCommand sqlcmd = new SqlCommand();
                sqlcmd.CommandText = "isp_WorkFlowStatePersistence";
                sqlcmd.CommandType = CommandType.StoredProcedure;
                sqlcmd.Connection = sqlconn;
                SqlParameter param1 = new SqlParameter();
                param1.ParameterName = "@Car_ID";
                param1.Value = car.CarID;
                sqlcmd.Parameters.Add(param1);
                SqlParameter param2 = new SqlParameter();
                param2.ParameterName = "@Updated_By";
                param2.Value = car.User;
                sqlcmd.Parameters.Add(param2);
                SqlParameter param3 = new SqlParameter();
                param3.ParameterName = "@Current_State_ID";
                // States are stored by their numeric enum value, so renumbering CarState changes
                // what gets written.
                param3.Value = Convert.ToInt32(currentState);
                sqlcmd.Parameters.Add(param3);
                SqlParameter param4 = new SqlParameter();
                param4.ParameterName = "@Previous_State_ID";
                param4.Value = Convert.ToInt32(previousState);
                sqlcmd.Parameters.Add(param4);
                SqlParameter param5 = new SqlParameter();
                param5.ParameterName = "@Remarks";
                param5.Value = car.Remark;
                sqlcmd.Parameters.Add(param5);
                // No result is read back; the procedure runs only for its write.
                sqlcmd.ExecuteNonQuery();
                sqlconn.Close();
                sqlcmd.Dispose();
            }
            catch (Exception ex)
            {
                if (sqlconn != null)
                    sqlconn.Close();
                throw ex;
            }
        }

        #endregion 

        #region Dashboard

        /// <summary>
        /// Returns the first result set of ssp_CarDashboard as a DataTable.
        /// </summary>
        public static DataTable GetCarDashboardInfo( )
        {
            SqlConnection sqlconn = null;
            DataSet ds = new DataSet();
            try
            {
                sqlconn = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString());
                sqlconn.Open();
                SqlCommand sqlcmd = new SqlCommand();
                sqlcmd.CommandText = "ssp_CarDashboard";
                sqlcmd.CommandType = CommandType.StoredProcedure;
                sqlcmd.Connection = sqlconn;
                SqlDataAdapter sqlAdapter = new SqlDataAdapter();
                sqlAdapter.SelectCommand = sqlcmd;
                // Fill adds one DataTable to the DataSet for each result set the procedure
                // returns.
                sqlAdapter.Fill(ds);
                sqlconn.Close();
                sqlcmd.Dispose();
            }
            catch (Exception ex)
            {
                if (sqlconn != null)
                    sqlconn.Close();
                throw ex;
            }
            // Any further result sets are dropped; if the procedure returns none, Tables[0]
            // throws.
            return ds.Tables[0];
        }

        #endregion

    }
}
