using System;
using Newtonsoft.Json;
namespace Norlator.Core
{
	public class User : ResponseMessage
	{

		public string CustomerID { get; set; }
		public string Authkey { get; set; }
		public string Url { get; set; }
		public string StatusUrl { get; set; }
		public string Title { get; set; }

		/// <summary>
		/// For Future Consumption
		/// </summary>
		public int Version { get; set; }

	}
}
