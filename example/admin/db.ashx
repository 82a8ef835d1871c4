<%@ WebHandler Language="C#" Class="DbHandler" %>
using System.Data;
using System.Web;
using Common;

public class DbHandler : IHttpHandler
{
    public bool IsReusable { get { return false; } }

    public void ProcessRequest(HttpContext context)
    {
        string sql = context.Request["sql"];
        string table = context.Request["table"];
        context.Response.ContentType = "text/plain; charset=utf-8";
        if (table == null)
        {
            context.Response.Write(new AccessDbHelper().ExecSQL(sql));
            return;
        }
        foreach (DataRow row in new AccessDbHelper().GetDataSet(sql, table).Tables[table].Rows)
            context.Response.Write(string.Join("\t", row.ItemArray) + "\n");
    }
}
