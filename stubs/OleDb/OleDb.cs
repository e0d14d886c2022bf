// Stand-in for System.Data.OleDb with the Jet engine, a host program that is not here: just the
// members BradeRex.Service uses, handing on to Mono.Data.Sqlite.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Opens the file named by the Data Source of the connection string (backslashes as
    /// separators); a missing file is made from the schema file of the same name with .sql.
    /// </summary>
    public class OleDbConnection
    {
        private string m_path;
        internal SqliteConnection SqliteConnection;

        public OleDbConnection(string connectionString)
        {
            Match source = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase);
            m_path = source.Groups[1].Value.Replace('\\', '/');
        }

        public void Open()
        {
            bool exists = File.Exists(m_path);
            SqliteConnection = new SqliteConnection("Data Source=" + m_path);
            SqliteConnection.Open();
            if (!exists)
            {
                using (SqliteCommand schema = SqliteConnection.CreateCommand())
                {
                    schema.CommandText = File.ReadAllText(Path.ChangeExtension(m_path, ".sql"));
                    schema.ExecuteNonQuery();
                }
            }
        }
    }

    public class OleDbParameter
    {
        public object Value;
    }

    /// <summary>
    /// Positional parameters, bound to the '?' marks in order.
    /// </summary>
    public class OleDbParameterCollection
    {
        internal List<OleDbParameter> Items = new List<OleDbParameter>();

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter();
            parameter.Value = value;
            Items.Add(parameter);
            return parameter;
        }
    }

    public class OleDbCommand
    {
        private OleDbParameterCollection m_parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return m_parameters; }
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(ToSqlite().ExecuteReader());
        }

        public object ExecuteScalar()
        {
            return ToSqlite().ExecuteScalar();
        }

        public int ExecuteNonQuery()
        {
            return ToSqlite().ExecuteNonQuery();
        }

        /// <summary>
        /// Jet's "delete * from" becomes "delete from"; the rest of the SQL is passed as it is.
        /// </summary>
        private SqliteCommand ToSqlite()
        {
            SqliteCommand command = Connection.SqliteConnection.CreateCommand();
            command.CommandText = Regex.Replace(CommandText, @"^\s*delete\s+\*\s+from", "delete from", RegexOptions.IgnoreCase);
            foreach (OleDbParameter parameter in m_parameters.Items)
            {
                SqliteParameter sqliteParameter = new SqliteParameter();
                sqliteParameter.Value = parameter.Value;
                command.Parameters.Add(sqliteParameter);
            }
            return command;
        }
    }

    public class OleDbDataReader
    {
        private SqliteDataReader m_reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            m_reader = reader;
        }

        public bool HasRows
        {
            get { return m_reader.HasRows; }
        }

        public object this[string name]
        {
            get { return m_reader[name]; }
        }

        public bool Read()
        {
            return m_reader.Read();
        }

        public void Close()
        {
            m_reader.Close();
        }
    }
}
