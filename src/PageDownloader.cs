/*
 * Fetches a page over HTTP, reads the whole body as UTF-8 text and saves it as a .html file in a
 * folder one level above the current request's directory. IsInsideFolder checks the normalized
 * target path before anything is written, so a name that climbs out of that folder is rejected.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
namespace Common
{
    /// <summary>
    /// 将网页下载并保存为静态HTML文件
    /// </summary>
    public class PageDownloader
    {
        public PageDownloader() { }

        public void DownloadAndSave(string htmlurl, string addx, string htmlname)
        {
            //创建指向被发布 HTML 文件的 HTTP 请求。
            WebRequest req;
            WebResponse rsp;
            req = WebRequest.Create(htmlurl.Trim());
            rsp = req.GetResponse();

            Encoding enc = Encoding.GetEncoding("utf-8");
            StreamReader sr = null;
            StreamWriter sw = null;
            string temp = null;
            try
            {
                //创建可以对请求的响应进行读取的流对象。
                sr = new StreamReader(rsp.GetResponseStream(), enc);
                temp = sr.ReadToEnd();
            }
            catch (Exception e) { throw e; }
            finally
            {
                if (sr != null)
                    sr.Close();
            }

            string name = htmlname + ".html";
            // GetFullPath makes the folder absolute so it can be compared with the normalized file
            // path.
            string folder = Path.GetFullPath(HttpContext.Current.Server.MapPath("../" + addx + "/"));
            string filePath = Path.GetFullPath(Path.Combine(folder, name));
            // For example, folder C:\site\news\ with htmlname ..\x gives C:\site\x.html, which
            // fails the check and throws.
            if (!IsInsideFolder(filePath, folder))
                throw new ArgumentException("htmlname");
            try
            {
                sw = new StreamWriter(filePath, false, enc);
                sw.Write(temp);
                sw.Flush();
            }
            catch (Exception e) { throw e; }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }

        private static bool IsInsideFolder(string filePath, string folder)
        {
            string root = folder.EndsWith(Path.DirectorySeparatorChar.ToString())
                ? folder
                : folder + Path.DirectorySeparatorChar;
            // The added separator stops C:\site\newsletter\a.html from matching the folder
            // C:\site\news, and the length test rejects the folder itself.
            return filePath.Length > root.Length
                && filePath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
