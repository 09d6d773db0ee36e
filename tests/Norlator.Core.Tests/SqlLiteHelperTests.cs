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
			File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "norlator.db3"));

			SqlLiteHelper.RememberUser(new RequestUser { User = "ann", Pass = "pw1" });
			var user = SqlLiteHelper.GetUser();
			Assert.Equal("ann", user.User);
			Assert.Equal("pw1", user.Pass);

			SqlLiteHelper.DeleteUser();
			Assert.Null(SqlLiteHelper.GetUser());
		}
	}
}
