using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Norlator.Stubs;
using Xunit;

namespace Norlator.Core.Tests
{
	public class UserServiceTests
	{
		static readonly string Server;

		static UserServiceTests()
		{
			// Port 0 lets the system pick a free port. The listener is stopped so the stub server
			// can bind it.
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			Server = string.Format("http://127.0.0.1:{0}/", ((IPEndPoint)free.LocalEndpoint).Port);
			free.Stop();
			// Serve loops forever, so a background thread lets the test process exit.
			new Thread(new NorlatorServer(Server).Serve) { IsBackground = true }.Start();
			// Set in the static constructor so every test reaches the stub server, never the real
			// host.
			EndPointUrlList.ApiUrl = Server + "customer/app/auth/";
			EndPointUrlList.ScreenCapUrl = Server + "customer/app/screencap/";
		}

		[Fact]
		public async Task LogsInOnlyWithTheRightPassword()
		{
			var user = await UserService.Login(new RequestUser { User = "ann", Pass = "pw1" });
			Assert.Equal("1001", user.CustomerID);
			Assert.NotEmpty(user.Authkey);
			// Non-ASCII name, password and title check that text survives the JSON round trip.
			Assert.Equal("Zoë's Café", (await UserService.Login(new RequestUser { User = "zoë", Pass = "pässwörd" })).Title);

			var refused = await UserService.Login(new RequestUser { User = "ann", Pass = "wrong" });
			Assert.NotEmpty(refused.Message);
			Assert.Null(refused.Authkey);
		}

		[Fact]
		public async Task SendsScreenCapsThatTheStatusPageLists()
		{
			var user = await UserService.Login(new RequestUser { User = "bob", Pass = "pw2" });
			var main = string.Format(EndPointUrlList.MainUrl, user.Url, user.CustomerID, user.Authkey);
			var status = string.Format(EndPointUrlList.StatusUrl, user.StatusUrl, user.CustomerID, user.Authkey);
			var screen = new ScreenCap { CustomerID = user.CustomerID, Authkey = user.Authkey, IP = ExtensionMethods.GetLocalIPAddress() };
			// Two screen caps, so the reply message must contain "2".
			foreach (var url in new[] { main, status })
				screen.ScreenCaps.Add(new ScreenCaps { Url = url, UrlIP = ExtensionMethods.UriIP(url), Html = await UserService.GetHTML(url) });

			Assert.Contains("2", (await UserService.ScreenCap(screen)).Message);
			var listed = await UserService.GetHTML(status);
			Assert.Contains(WebUtility.HtmlEncode(main), listed);
			Assert.Contains(WebUtility.HtmlEncode(status), listed);

			// A wrong auth key must be refused, and its url must never show up on the status page.
			screen.Authkey = "wrong";
			screen.ScreenCaps[0].Url = Server + "refused";
			Assert.DoesNotContain("Received", (await UserService.ScreenCap(screen)).Message);
			Assert.DoesNotContain("refused", await UserService.GetHTML(status));
		}

		[Fact]
		public async Task FaultsOnAPageThatIsNotThere()
		{
			// An unknown path gets a 404, which GetHTML surfaces as a WebException.
			await Assert.ThrowsAsync<WebException>(() => UserService.GetHTML(Server + "nothing/"));
		}
	}
}
