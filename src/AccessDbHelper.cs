/*
 * Runs SQL text against an Access database file in the site's App_Data folder over OLE DB. Each
 * call gets a fresh connection from getcon, then opens it, runs the statement and closes it, so no
 * connection is shared between calls. GetDataSet returns rows in a DataSet, while ExecSQL reports
 * success as a bool.
 */
using System.Web;
using System.Data;
using System.Data.OleDb;

namespace Common
{
    /// <summary>
    /// Access数据库访问帮助类
    /// </summary>
    public class AccessDbHelper
    {
        public AccessDbHelper()
        {
        }
        /// <summary>
        /// 建立数据库连接对象
        /// </summary>
        public OleDbConnection getcon()
        {
            // MapPath goes through the current HTTP request, so this works only while a request is
            // being served.
            string constr = "Provider=Microsoft.Jet.OLEDB.4.0;"
                            + "Data Source=" + HttpContext.Current.Server.MapPath("/App_Data/ts2009.mdb");
            return new OleDbConnection(constr);
        }

        /// <summary>
        /// GetDataSet (执行SQL查询并返回数据集）
        /// </summary>
        public DataSet GetDataSet(string sqlstr, string tablename)
        {
            OleDbConnection conn = this.getcon();
            // Open is outside the try, so a failed open throws straight to the caller.
            conn.Open();
            OleDbDataAdapter adapter = new OleDbDataAdapter(sqlstr, conn);
            DataSet ds = new DataSet();
            try
            {
                adapter.Fill(ds, tablename);
            }
            finally
            {
                // Closed on failure too, so a failed query doesn't keep the database file open.
                conn.Close();
            }
            return ds;
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        public bool ExecSQL(string sqlstr)
        {
            OleDbConnection conn = this.getcon();
            conn.Open();
            OleDbCommand cmd = new OleDbCommand(sqlstr, conn);
            try
            {
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch
            {
                conn.Close();
                // Any failure becomes false, and the exception itself is dropped.
                return false;
            }
            return true;
        }
    }
}
