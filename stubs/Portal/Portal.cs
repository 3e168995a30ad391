// Stand-in for the game's web portal (e-mail login, web login, forgot password, payment page): a small HTTP server on
// 127.0.0.1 working on the game database. Map() points the code's portal hosts at it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;

namespace StandIn
{
    public static class Portal
    {
        static readonly string[] Hosts = { "game-portal.example", "games.example", "payments.example" };
        static readonly object starting = new object();
        static HttpListener listener;

        static string BaseUrl;

        public static void EnsureStarted()
        {
            lock (starting)
            {
                if (listener != null) return;
                string url = Settings.PortalUrl;
                if (string.IsNullOrEmpty(url))
                {
                    var probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                    probe.Stop();
                }
                if (!url.EndsWith("/")) url += "/";
                var l = new HttpListener();
                l.Prefixes.Add(url);
                l.Start();
                listener = l;
                BaseUrl = url;
                Task.Run(Serve);
            }
        }

        /// <summary>Rewrites a URL on one of the portal hosts to the local portal; other URLs are returned unchanged.</summary>
        public static string Map(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri) || Array.IndexOf(Hosts, uri.Host.ToLowerInvariant()) < 0) return url;
            EnsureStarted();
            return BaseUrl.TrimEnd('/') + uri.PathAndQuery;
        }

        static async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Answer(context));
            }
        }

        static void Answer(HttpListenerContext context)
        {
            int status = 200;
            string body;
            try
            {
                var form = ReadForm(context.Request);
                using var db = Database.Open();
                switch (context.Request.Url.AbsolutePath)
                {
                    case "/gamelogin": body = GameLogin(db, Field(form, "emailPost"), Field(form, "passwordPost")); break;
                    case "/weblogin.php": body = WebLogin(db, Field(form, "emailPost")); break;
                    case "/game-forget-password.php": body = ForgetPassword(db, Field(form, "EmailPost"), Field(form, "mobilePost")); break;
                    case "/payment/getpayment.php": body = LatestPayment(db); break;
                    default: status = 404; body = "Not Found"; break;
                }
            }
            catch (Exception e)
            {
                status = 500;
                body = e.Message;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        // "0": wrong e-mail or password; "1": right, but a website account the game doesn't know yet; else the game's user id.
        static string GameLogin(SqliteConnection db, string email, string password)
        {
            using var reader = Query(db, "SELECT Password, UserId FROM PortalUser WHERE Email = @Email", email);
            if (!reader.Read() || reader.GetString(0) != password) return "0";
            return reader.IsDBNull(1) || reader.GetString(1) == "" ? "1" : reader.GetString(1);
        }

        // The website already checked the password: "0" for an account the game doesn't know, else the game's user id.
        static string WebLogin(SqliteConnection db, string email)
        {
            using var reader = Query(db, "SELECT UserId FROM PortalUser WHERE Email = @Email", email);
            return reader.Read() && !reader.IsDBNull(0) && reader.GetString(0) != "" ? reader.GetString(0) : "0";
        }

        // "1": a known account with this number (the reset goes to its e-mail); "0": an unknown e-mail or another number.
        static string ForgetPassword(SqliteConnection db, string email, string mobile)
        {
            using var reader = Query(db, "SELECT Mobile FROM PortalUser WHERE Email = @Email", email);
            return reader.Read() && !reader.IsDBNull(0) && reader.GetString(0) == mobile ? "1" : "0";
        }

        static string LatestPayment(SqliteConnection db)
        {
            using var reader = Query(db, "SELECT Amount, Mobile FROM PortalPayment ORDER BY Id DESC LIMIT 1", null);
            bool any = reader.Read();
            return Newtonsoft.Json.JsonConvert.SerializeObject(new Dictionary<string, string>
            {
                ["amount"] = any ? reader.GetString(0) : "0",
                ["mob"] = any && !reader.IsDBNull(1) ? reader.GetString(1) : ""
            });
        }

        static SqliteDataReader Query(SqliteConnection db, string sql, string email)
        {
            var command = db.CreateCommand();
            command.CommandText = sql;
            command.Parameters.AddWithValue("@Email", email ?? "");
            return command.ExecuteReader();
        }

        static string Field(Dictionary<string, string> form, string name) => form.TryGetValue(name, out string value) ? value : "";

        static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            var form = new Dictionary<string, string>();
            string text = request.Url.Query.TrimStart('?');
            if (request.HasEntityBody)
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    text += "&" + reader.ReadToEnd();
            foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                form[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return form;
        }
    }
}
