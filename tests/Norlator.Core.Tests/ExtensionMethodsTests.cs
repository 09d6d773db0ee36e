using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Norlator.Core.Tests
{
	public class ExtensionMethodsTests
	{
		[Fact]
		public void GivesThisMachinesAddressAndResolvesHosts()
		{
			// only an address that one of this machine's interfaces holds can be bound
			var listener = new TcpListener(IPAddress.Parse(ExtensionMethods.GetLocalIPAddress()), 0);
			listener.Start();
			listener.Stop();

			// Expects localhost's first resolved address to be IPv4.
			Assert.Equal("127.0.0.1", ExtensionMethods.UriIP("http://localhost/"));
			// The .invalid domain never resolves, so this checks that failure gives an empty
			// string.
			Assert.Equal("", ExtensionMethods.UriIP("http://no-such-host.invalid/"));
		}
	}
}
