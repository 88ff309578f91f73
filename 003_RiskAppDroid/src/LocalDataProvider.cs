using Android.Content.Res;
using RiskApp.Database;
using SQLite.Net.Interop;
using SQLite.Net.Platform.XamarinAndroid;
using SQLite.Net;
using RiskApp.Core.Settings;

namespace RiskApp.Droid
{
	public class LocalDataProvider : Database.ILocalDataProvider
	{
		public ApplicationDbContext GetApplicationDatabase()
		{
			return new ApplicationDbContext (new SQLiteConnectionWithLock (new SQLitePlatformAndroid (),
				new SQLiteConnectionString (Database.DatabaseHelper.SqliteFilename + ".db3",
					                    	storeDateTimeAsTicks: true)));
		}
	}
}
