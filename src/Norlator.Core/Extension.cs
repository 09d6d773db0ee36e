using System;
using Newtonsoft.Json;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Norlator.Core
{
	public static class ExtensionMethods
	{
		public static string ToJson(this Object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}

		public static T FromJson<T>(this string jsonData) 
		{
			return JsonConvert.DeserializeObject<T>(jsonData);
		}


		public static string UriIP(string url)
		{
			try {
				// Takes the first address DNS gives. A bad url or unknown host gives an empty
				// string.
				return Convert.ToString(Dns.GetHostAddresses(new Uri(url).Host.ToLower())[0]);
			} catch { 
			}
		
		    return String.Empty;
		}

		/// <summary>
		/// Gives the first IPv4, non-loopback address, or an empty string when none is found or
		/// listing fails.
		/// </summary>
		public static string GetLocalIPAddress()
		{
			try {
				foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
					foreach (var address in nic.GetIPProperties().UnicastAddresses)
						if (address.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address.Address))
							return Convert.ToString(address.Address);
			} catch {
			}

			return String.Empty;
		}
	}
}
