namespace Norlator.Core
{
	public class ResponseMessage
	{
		public string Display { get; set; }
		public string Message { get; set; }
	}
}
