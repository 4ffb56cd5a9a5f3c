// Stand-in for the SQL Server client: SQL Server does not run on these machines, so the members
// that DataProvider calls hand each call on to MariaDB through MySqlConnector.
using System;
using System.Data;
using MySqlConnector;

namespace System.Data.SqlClient
{
    /// <summary>
    /// Unlike the real SqlConnection, this class is not IDisposable, so it cannot go in a using
    /// statement.
    /// </summary>
    public class SqlConnection
    {
        internal readonly MySqlConnection Inner;

        public SqlConnection(string connectionString)
        {
            Inner = new MySqlConnection(connectionString);
        }

        public void Open() { Inner.Open(); }

        public void Close() { Inner.Close(); }
    }

    public class SqlParameter
    {
        internal readonly MySqlParameter Inner = new MySqlParameter();

        /// <summary>
        /// Set-only here; the real ParameterName and Value can also be read.
        /// </summary>
        public string ParameterName { set { Inner.ParameterName = value; } }

        public object Value { set { Inner.Value = value; } }
    }

    public class SqlParameterCollection
    {
        private readonly MySqlParameterCollection m_Inner;

        internal SqlParameterCollection(MySqlParameterCollection inner) { m_Inner = inner; }

        public SqlParameter Add(SqlParameter parameter)
        {
            m_Inner.Add(parameter.Inner);
            return parameter;
        }
    }

    public class SqlCommand : IDisposable
    {
        internal readonly MySqlCommand Inner = new MySqlCommand();

        public SqlCommand()
        {
            Parameters = new SqlParameterCollection(Inner.Parameters);
        }

        public string CommandText { set { Inner.CommandText = value; } }

        public CommandType CommandType { set { Inner.CommandType = value; } }

        public SqlConnection Connection { set { Inner.Connection = value.Inner; } }

        public SqlParameterCollection Parameters { get; }

        public int ExecuteNonQuery() { return Inner.ExecuteNonQuery(); }

        public void Dispose() { Inner.Dispose(); }
    }

    public class SqlDataAdapter
    {
        public SqlCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet)
        {
            return new MySqlDataAdapter(SelectCommand.Inner).Fill(dataSet);
        }
    }
}
