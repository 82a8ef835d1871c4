<%@ WebHandler Language="C#" Class="PublishHandler" %>
using System.Web;
using Common;

public class PublishHandler : IHttpHandler
{
    public bool IsReusable { get { return false; } }

    public void ProcessRequest(HttpContext context)
    {
        HttpRequest req = context.Request;
        new PageDownloader().DownloadAndSave(req["url"], req["folder"], req["name"]);
        context.Response.Write("saved");
    }
}
