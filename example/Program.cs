// The start of screen UID02808A. The ERP's web host can't be had, so this program does its part and
// no more: it creates the database when it is missing, and hands each request on 127.0.0.1 to a new
// UID02808AUI through OnInit, Process and Render.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;

namespace UID02808A.Example
{
    public static class Program
    {
        /// <summary>
        /// Builds the database when its file is missing, then serves requests on the loopback
        /// address; the loop never returns.
        /// </summary>
        public static void Main(string[] args)
        {
            string db = ZZGeneral.DbName();
            // Creation hinges only on the file existing. If a script throws, Main ends and leaves
            // the partly built file, which the next start then uses as it is.
            if (!File.Exists(db))
            {
                using (SqliteConnection connection = new SqliteConnection("Data Source=" + db + ";Version=3;"))
                {
                    connection.Open();
                    // Order matters: schema.sql runs first, then framework.sql, then sample.sql.
                    // Each is read from the program's folder rather than the working folder, and
                    // each runs as one command.
                    foreach (string script in new[] { "schema.sql", "framework.sql", "sample.sql" })
                    {
                        using (SqliteCommand command = connection.CreateCommand())
                        {
                            command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, script));
                            command.ExecuteNonQuery();
                        }
                    }
                }
            }

            string prefix = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8080") + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("UID02808A on " + prefix + "?ZZLiveBlock=DEMO (database " + Path.GetFullPath(db) + ")");
            while (true)
            {
                // Requests are served one at a time on this thread, and GetContext blocks until
                // the next one arrives.
                HttpListenerContext request = listener.GetContext();
                Serve(request);
            }
        }

        private static void Serve(HttpListenerContext request)
        {
            StringWriter page = new StringWriter();
            try
            {
                // The URL's query and the posted form go to the screen as one query string.
                string query = request.Request.Url.Query.TrimStart('?');
                using (StreamReader body = new StreamReader(request.Request.InputStream, Encoding.UTF8))
                {
                    // The body comes after the URL's query, and ZZGeneral.Field takes a repeated
                    // field's last value. So ?a=1 with body a=2 reads a as 2.
                    query += "&" + body.ReadToEnd();
                }
                HttpContext context = new HttpContext(new HttpRequest("", request.Request.Url.GetLeftPart(UriPartial.Path), query), new HttpResponse(page));
                // ZZGeneral.XRequest reads fields through HttpContext.Current, so it must be set
                // before the screen runs.
                HttpContext.Current = context;
                UID02808AUI ui = new UID02808AUI();
                ui.OnInit(context);
                ui.Process();
                ui.Render(new HtmlTextWriter(page));
                request.Response.ContentType = "text/html; charset=utf-8";
            }
            catch (Exception exp)
            {
                Console.Error.WriteLine(exp);
                request.Response.StatusCode = 500;
                request.Response.ContentType = "text/plain; charset=utf-8";
                // The partly written page is dropped: the client gets only the message with status
                // 500, and stderr gets the full exception.
                page = new StringWriter();
                page.Write(exp.Message);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(page.ToString());
            request.Response.OutputStream.Write(bytes, 0, bytes.Length);
            request.Response.Close();
        }
    }
}
