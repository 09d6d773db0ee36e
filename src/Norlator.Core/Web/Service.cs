using System.Net;
using System.Threading.Tasks;

namespace Norlator.Core
{
	public static class UserService
	{

		/// <summary>
		/// Login the specified user.
		/// </summary>
		/// <param name="user">User name and password.</param>
		public static Task<User> Login(RequestUser user)
		{
			return Task.Factory.StartNew<User>(() =>
	

				RestClient.Post<User>(WebRequest.Create(EndPointUrlList.ApiUrl),user.ToJson())

			);
		}

		public static Task<ResponseMessage> ScreenCap(ScreenCap screen)
		{
			return Task.Factory.StartNew<ResponseMessage>(() =>


				RestClient.Post<ResponseMessage>(WebRequest.Create(EndPointUrlList.ScreenCapUrl),screen.ToJson())

			);
		}

		public static Task<string> GetHTML(string uri)
		{
			return Task.Factory.StartNew<string>(() =>


				RestClient.Get<string>(WebRequest.Create(uri))

			);
		}




		


	}
}
