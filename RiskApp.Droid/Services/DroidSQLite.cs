using System.IO;
using RiskApp.Database.Storage;
using SQLite.Net;

namespace RiskApp.Droid.Services
{
    /// <summary>
    /// The app's database file in its private data folder; one connection serves every caller.
    /// </summary>
    public class DroidSQLite : ISQLite
    {
        private const string DatabaseFileName = "RiskApp.db3";

        private SQLiteConnectionWithLock _connection;

        public SQLiteConnectionWithLock GetConnection()
        {
            var path = Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, DatabaseFileName);
            return _connection ?? (_connection = new SQLiteConnectionWithLock(path));
        }
    }
}
