namespace Norlator.Core
{
	public static class LoginUserInfo
    {
        public static User LoggedInUser { get; set; }
    }
}
