using System;
using Newtonsoft.Json;
namespace Norlator.Core
{
	public class RequestUser
	{
		[JsonProperty("user")]
		public string User { get; set; }
		[JsonProperty("pass")]
		public string Pass { get; set; }

		/// <summary>
		/// For Future Consumption
		/// </summary>
		[JsonProperty("version")]
		public int Version {

			get {
				return 1;
			}
		}


	}
}
