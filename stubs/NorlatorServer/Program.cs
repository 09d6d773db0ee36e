// Stands in for the Norlator server, which can't be had here: it serves only what Norlator.Core calls
// (log in, screen caps, the main and status pages), keeps its data in memory and listens only on the
// address given as its argument, e.g. http://127.0.0.1:5080/
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Norlator.Core;

namespace Norlator.Stubs
{
	public class NorlatorServer
	{
		#region =========== Fields ============

		readonly HttpListener listener = new HttpListener();
		readonly string prefix;
		readonly string[][] accounts;
		// authkey -> customer id, for every login that this server issued
		readonly Dictionary<string, string> logins = new Dictionary<string, string>();
		// customer id -> url, url_ip, ip, operating system version and html of every screen cap it has sent
		readonly Dictionary<string, List<string[]>> sent = new Dictionary<string, List<string[]>>();

		#endregion

		public static void Main(string[] args)
		{
			var server = new NorlatorServer(args[0]);
			Console.WriteLine("Norlator server stand-in listening on " + args[0]);
			server.Serve();
		}

		public NorlatorServer(string prefix)
		{
			this.prefix = prefix;
			// one account a line: user, password, customer id, title
			accounts = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt"))
				.Where(line => line.Trim().Length > 0).Select(line => line.Split(new[] { ' ' }, 4)).ToArray();
			listener.Prefixes.Add(prefix);
			listener.Start();
		}

		public void Serve()
		{
			while (true)
			{
				var context = listener.GetContext();
				try {
					var path = context.Request.Url.AbsolutePath.Substring(new Uri(prefix).AbsolutePath.Length);
					var body = new StreamReader(context.Request.InputStream).ReadToEnd();
					if (path == "customer/app/auth/")
						Answer(context, Login(body.FromJson<RequestUser>()).ToJson());
					else if (path == "customer/app/screencap/")
						Answer(context, Receive(body.FromJson<ScreenCap>()).ToJson());
					else if (path == "customer/app/main/" || path == "customer/app/status/")
						Page(context);
					else
						context.Response.StatusCode = 404;
				} catch (Exception) {
					context.Response.StatusCode = 400;
				}
				context.Response.Close();
			}
		}

		#region =========== Handlers ============

		User Login(RequestUser request)
		{
			var account = accounts.FirstOrDefault(a => a[0] == request.User && a[1] == request.Pass);
			if (account == null)
				return new User { Message = "The user name or password is wrong." };

			var authkey = Guid.NewGuid().ToString("N");
			logins[authkey] = account[2];
			return new User {
				CustomerID = account[2], Authkey = authkey, Title = account[3], Version = request.Version,
				Url = prefix + "customer/app/main/", StatusUrl = prefix + "customer/app/status/"
			};
		}

		ResponseMessage Receive(ScreenCap screen)
		{
			if (!Issued(screen.CustomerID, screen.Authkey))
				return new ResponseMessage { Message = "The customer ID or auth key is wrong." };

			if (!sent.ContainsKey(screen.CustomerID))
				sent[screen.CustomerID] = new List<string[]>();
			foreach (var item in screen.ScreenCaps)
				sent[screen.CustomerID].Add(new[] { item.Url, item.UrlIP, screen.IP, screen.OperatingSystemVersion, item.Html });
			return new ResponseMessage { Message = string.Format("Received {0} screen caps.", screen.ScreenCaps.Count) };
		}

		void Page(HttpListenerContext context)
		{
			var customerID = context.Request.QueryString["customerID"];
			if (!Issued(customerID, context.Request.QueryString["authkey"]))
			{
				context.Response.StatusCode = 403;
				return;
			}

			var html = new StringBuilder("<html><body><table><tr><th>url</th><th>url_ip</th><th>ip</th></tr>");
			List<string[]> items;
			if (sent.TryGetValue(customerID, out items))
				foreach (var item in items)
					html.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td></tr>", WebUtility.HtmlEncode(item[0]), WebUtility.HtmlEncode(item[1]), WebUtility.HtmlEncode(item[2]));
			Answer(context, html.Append("</table></body></html>").ToString());
		}

		#endregion

		bool Issued(string customerID, string authkey)
		{
			string issued;
			return authkey != null && logins.TryGetValue(authkey, out issued) && issued == customerID;
		}

		static void Answer(HttpListenerContext context, string text)
		{
			var data = Encoding.UTF8.GetBytes(text);
			context.Response.ContentLength64 = data.Length;
			context.Response.OutputStream.Write(data, 0, data.Length);
		}
	}
}
