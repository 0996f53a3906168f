/*
 * Runs SELECT statements against an Access database file through the Jet OLE DB provider and
 * returns the rows as a DataTable. The constructor only builds the connection and an empty
 * DataSet. Each query call wraps the SQL in a command, may bind positional parameters, and lets a
 * data adapter fill one shared table.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace MVC
{
    public class Access
    {
        /// <summary>
        /// This DataSet lasts as long as the object, so every call fills the same "Products" table,
        /// and rows from an earlier call on the same instance stay in the returned table.
        /// </summary>
        DataSet dataSetData = null;
        OleDbConnection conn = null;
        //构造函数
        public Access(string path)
        {
            string connectionStr = string.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};", path);
            conn = new OleDbConnection(connectionStr);
            dataSetData = new DataSet();
        }
        public DataTable ExecuteDataset(string productSql)
        {
            OleDbCommand command = new OleDbCommand(productSql, conn);
            OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
            dataAdapter.SelectCommand = command;
            dataAdapter.Fill(dataSetData, "Products");

            return dataSetData.Tables["Products"];
        }
        public DataTable ExecuteDataset(string productSql, params object[] values)
        {
            OleDbCommand command = new OleDbCommand(productSql, conn);
            if (values != null)
            {
                foreach (object value in values)
                {
                    // OLE DB binds parameters by position rather than by name, so the values must
                    // come in the order of the ? marks. A null value becomes DBNull so that the
                    // database receives a NULL.
                    command.Parameters.AddWithValue("?", value ?? DBNull.Value);
                }
            }
            OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
            dataAdapter.SelectCommand = command;
            dataAdapter.Fill(dataSetData, "Products");

            return dataSetData.Tables["Products"];
        }
    }
}
