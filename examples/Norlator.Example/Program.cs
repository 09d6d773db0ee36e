using System;
using System.Linq;
using Norlator.Core;

namespace Norlator.Example
{
	// Logs in, remembers the login, sends screen caps of pages and forgets the login, with Norlator.Core.
	public static class Program
	{
		public static int Main(string[] args)
		{
			var server = new Uri(args[0]);
			EndPointUrlList.ApiUrl = new Uri(server, new Uri(EndPointUrlList.ApiUrl).AbsolutePath).ToString();
			EndPointUrlList.ScreenCapUrl = new Uri(server, new Uri(EndPointUrlList.ScreenCapUrl).AbsolutePath).ToString();

			switch (args[1])
			{
				case "login":
					var login = new RequestUser { User = args[2], Pass = args[3] };
					var user = LogIn(login);
					if (user == null)
						return 1;
					// Only a login the server accepted is remembered.
					SqlLiteHelper.RememberUser(login);
					Console.WriteLine(user.Title);
					// Fills MainUrl's placeholders with page url, customer id and auth key.
					Console.WriteLine(EndPointUrlList.MainUrl, user.Url, user.CustomerID, user.Authkey);
					return 0;
				case "capture":
					return Capture(args.Skip(2).ToArray());
				case "logout":
					SqlLiteHelper.DeleteUser();
					return 0;
			}
			Console.Error.WriteLine("usage: SERVER login USER PASS | SERVER capture URL... | SERVER logout");
			return 2;
		}

		#region =========== Static Methods ============

		/// <summary>
		/// Blocks on the call. A null or empty auth key means refused: prints why, gives null and
		/// leaves LoggedInUser unset.
		/// </summary>
		static User LogIn(RequestUser login)
		{
			var user = UserService.Login(login).Result;
			if (string.IsNullOrEmpty(user.Authkey))
			{
				Console.WriteLine(user.Message);
				Console.WriteLine(EndPointUrlList.ForgotPasswordUrl);
				return null;
			}
			LoginUserInfo.LoggedInUser = user;
			return user;
		}

		static int Capture(string[] urls)
		{
			var login = SqlLiteHelper.GetUser();
			if (login == null)
			{
				Console.WriteLine("No login is remembered: log in first.");
				return 1;
			}
			// Only user and password are stored, so each run logs in again for a fresh auth key.
			var user = LogIn(login);
			if (user == null)
				return 1;

			var screen = new ScreenCap { CustomerID = user.CustomerID, Authkey = user.Authkey, IP = ExtensionMethods.GetLocalIPAddress(), OperatingSystemVersion = Environment.OSVersion.Version.ToString() };
			// Pages are fetched one after another. A host that does not resolve gets an empty
			// UrlIP.
			foreach (var url in urls)
				screen.ScreenCaps.Add(new ScreenCaps { Url = url, UrlIP = ExtensionMethods.UriIP(url), Html = UserService.GetHTML(url).Result });
			Console.WriteLine(UserService.ScreenCap(screen).Result.Message);
			Console.WriteLine(UserService.GetHTML(string.Format(EndPointUrlList.StatusUrl, user.StatusUrl, user.CustomerID, user.Authkey)).Result);
			return 0;
		}

		#endregion
	}
}
