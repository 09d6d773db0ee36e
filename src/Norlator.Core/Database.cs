using System;
using System.IO;//File and Directory classes  
using System.Data;   
using Mono.Data.Sqlite;//SQLite classes  
namespace Norlator.Core
{
	public class SqlLiteHelper
	{
		
		/// <summary>
		/// The file sits in the Personal folder and is created empty if absent. The caller opens
		/// and disposes the connection.
		/// </summary>
		public static SqliteConnection GetConnection() 
		{
			
			var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "norlator.db3");
			//see if the file exists
			if (!File.Exists(path))
			{
				//Create the file
				SqliteConnection.CreateFile(path);

			}
			return new SqliteConnection("Data Source=" + path);
		}

	  /// <summary>
	  /// Deleting first keeps at most one row. DeleteUser also creates the table, which the insert
	  /// needs. Any exception is dropped, so a failed save leaves no login and reports nothing.
	  /// </summary>
	  public static void RememberUser(RequestUser user)

		{
			try {
				DeleteUser();
				using (SqliteConnection db = GetConnection()) 
				{
					db.Open();
					var dbCommand = db.CreateCommand();
					dbCommand.CommandText =@"INSERT INTO User(Username,Password)
											VALUES(@Username,@Password)";
					dbCommand.CommandType = CommandType.Text;

					dbCommand.Parameters.AddWithValue("@Username", user.User);
					dbCommand.Parameters.AddWithValue("@Password", user.Pass);

					dbCommand.ExecuteNonQuery();
				}
		  } catch (Exception) {
		  }
		}


		/// <summary>
		/// The table is created first so a fresh file reads as empty. Gives null when no row, else
		/// the first row.
		/// </summary>
		public static RequestUser GetUser()
		{
			CreateTable();
			using (SqliteConnection db = GetConnection())
			{
				RequestUser user = null;
				using (var dbCommand = db.CreateCommand())
				{
					db.Open();
					dbCommand.CommandText = "SELECT * FROM User";
					dbCommand.CommandType = CommandType.Text;

					var result = dbCommand.ExecuteReader();

					if (result.HasRows && result.Read())
					{
						user = new RequestUser();
						user.Pass = Convert.ToString(result["Password"]);
						user.User = Convert.ToString(result["Username"]);

					}
				}


				return user;
			}
		}

		/// <summary>
		/// Creates User only when sqlite_master lacks it, so repeated calls are harmless.
		/// </summary>
		static private void CreateTable()
		{
			using (SqliteConnection db = GetConnection()) 
			{

				db.Open();
				var dbCommand = db.CreateCommand();
				dbCommand.CommandText = "SELECT count(name) " +
					"FROM sqlite_master " +
					"WHERE type='table' " +
					"AND name='User'";
				dbCommand.CommandType = CommandType.Text;

				int count = Convert.ToInt32(dbCommand.ExecuteScalar());
				//create a table
				if (count == 0)
				{
					var createTable = db.CreateCommand();
					createTable.CommandText = "CREATE TABLE User(Username ntext,Password ntext)";
					createTable.CommandType = CommandType.Text;
					createTable.ExecuteNonQuery();

				}




			}

		}


		/// <summary>
		/// Empties the table, which forgets the login.
		/// </summary>
		public static void DeleteUser()
		{
			CreateTable();
			using (SqliteConnection db = GetConnection())
			{
				using (var dbCommand = db.CreateCommand()) {
					db.Open();
					dbCommand.CommandText = "DELETE FROM User";
					dbCommand.ExecuteNonQuery();
					db.Close();
				}
			}

		}


	
		
	}
}
