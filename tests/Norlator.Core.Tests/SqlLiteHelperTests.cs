using System;
using System.IO;
using Xunit;

namespace Norlator.Core.Tests
{
	public class SqlLiteHelperTests
	{
		[Fact]
		public void RemembersTheLoginFromAFirstRunAndForgetsIt()
		{
			// Without the file this is a first run, so the helpers must create the table
			// themselves.
			File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "norlator.db3"));

			SqlLiteHelper.RememberUser(new RequestUser { User = "ann", Pass = "pw1" });
			var user = SqlLiteHelper.GetUser();
			Assert.Equal("ann", user.User);
			Assert.Equal("pw1", user.Pass);

			// a new login takes the place of the one remembered
			SqlLiteHelper.RememberUser(new RequestUser { User = "bob", Pass = "pw2" });
			Assert.Equal("bob", SqlLiteHelper.GetUser().User);

			SqlLiteHelper.DeleteUser();
			// With the row deleted, no login is remembered and GetUser gives null.
			Assert.Null(SqlLiteHelper.GetUser());
		}
	}
}
