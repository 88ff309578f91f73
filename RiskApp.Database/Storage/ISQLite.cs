/*
 * Supplies a SQLite.Net connection of the SQLiteConnectionWithLock type.
 */
using SQLite.Net;

namespace RiskApp.Database.Storage
{
    public interface ISQLite
    {
        SQLiteConnectionWithLock GetConnection ();
    }
}
