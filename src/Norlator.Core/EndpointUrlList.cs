namespace Norlator.Core
{
	public class EndPointUrlList
	{
		/// <summary>
		/// Static, not const, so a caller can point it at another server at run time.
		/// </summary>
		public static string ApiUrl = @"https://www.norlator.example/customer/app/auth/";
		/// <summary>
		/// Placeholders are page url, customer id and auth key, in that order.
		/// </summary>
		public const string StatusUrl = "{0}?customerID={1}&authkey={2}";
		public const string MainUrl = "{0}?customerID={1}&authkey={2}";
		public static string ScreenCapUrl = @"https://www.norlator.example/customer/app/screencap/";
		public const string ForgotPasswordUrl = @"https://www.norlator.example/password";
		public const string SupportUrl = @"https://www.norlator.example/support";
		public const string DomainUrl = @"www.norlator.example";

	}
}
