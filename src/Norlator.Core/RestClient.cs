using System;
using System.Net;
using System.Text;
using System.IO;
using Newtonsoft.Json;

namespace Norlator.Core
{
	public class RestClient
	{


		#region =========== Static Methods ============

		public static T Get<T>(WebRequest request, object requestModel = null)
		{
			var response = string.Empty;

			//set the attributes
			request.ContentType = "application/json";
			request.Method = "GET";

			// time out is set for an Hour because client may be farm
			request.Timeout = 3600000;

            using (var webResponse = request.GetResponse() as HttpWebResponse)
            {
                if (webResponse.StatusCode != HttpStatusCode.OK)
                {
					throw new Exception(string.Format("Error fetching data. Server returned status code: {0}", webResponse.StatusCode.ToString()));
                }

                using (var reader = new StreamReader(webResponse.GetResponseStream()))
                {

                    response = reader.ReadToEnd();
                }
            }

			var type = typeof(T);

			if (type == typeof(String) || type == typeof(float) || type == typeof(decimal) || type == typeof(short) || type == typeof(int) || type == typeof(long))
			{
				return (T)Convert.ChangeType(response, typeof(T));
			}

			return response.FromJson<T>();

		}

		public static T Post<T>(WebRequest request, string postdata = null)
		{
			var responseValue = string.Empty;
			//set the attributes
			request.ContentType = "application/json";
			request.Method = "POST";

			// time out is set for an Hour because client may be farm
			request.Timeout = 3600000;

			if (!string.IsNullOrEmpty(postdata))
			{

				var data = Encoding.UTF8.GetBytes(postdata);
				request.ContentLength = data.Length;

				//get the http request and write to it
				var stream = request.GetRequestStream();
				stream.Write(data, 0, data.Length);
			}
			else
			{
				request.ContentLength = 0;
			}
			using (var response = request.GetResponse() as HttpWebResponse)
			{
				if (response.StatusCode != HttpStatusCode.OK)
				{
					throw new Exception(string.Format("Error fetching data. Server returned status code: {0}", response.StatusCode.ToString()));
				}

				// grab the response
				using (var reader = new StreamReader(response.GetResponseStream()))
				{
					responseValue = reader.ReadToEnd();
				}
			}
			var type = typeof(T);

			if (type == typeof(String) || type == typeof(float) || type == typeof(decimal) || type == typeof(short) || type == typeof(int) || type == typeof(long))
			{
				return (T)Convert.ChangeType(responseValue, typeof(T));
			}
			else
			{
				return responseValue.FromJson<T>();
			}

		}

		

	

		#endregion



		
	}
}
