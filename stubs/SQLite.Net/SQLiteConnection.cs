// Stand-in for SQLite.Net-PCL (not served by a registry): the connection the data layer uses,
// mapping SQLite.Net attributes itself and handing the SQLite work to sqlite-net-pcl.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace SQLite.Net
{
    public class SQLiteConnection : IDisposable
    {
        private static readonly ConcurrentDictionary<Type, TableMapping> Mappings = new ConcurrentDictionary<Type, TableMapping>();
        private readonly global::SQLite.SQLiteConnection _db;

        public SQLiteConnection(string databasePath)
        {
            DatabasePath = databasePath;
            _db = new global::SQLite.SQLiteConnection(databasePath);
        }

        public string DatabasePath { get; }

        public TableMapping GetMapping(Type type) => Mappings.GetOrAdd(type, t => new TableMapping(t));

        public int CreateTable<T>()
        {
            var map = GetMapping(typeof(T));
            var columns = map.Columns.Select(c => $"\"{c.Name}\" {c.SqlType}" + (c.IsPK ? " primary key" : "") +
                                                  (c.IsAutoInc ? " autoincrement" : "") + (c.IsNotNull ? " not null" : ""));
            var result = _db.Execute($"create table if not exists \"{map.TableName}\" ({string.Join(", ", columns)})");
            // A table made by an older version gets the columns it lacks.
            var existing = _db.GetTableInfo(map.TableName).Select(c => c.Name).ToList();
            foreach (var column in map.Columns.Where(c => !existing.Contains(c.Name)))
            {
                _db.Execute($"alter table \"{map.TableName}\" add column \"{column.Name}\" {column.SqlType}");
            }
            return result;
        }

        public T Get<T>(object primaryKey) where T : class
        {
            var map = GetMapping(typeof(T));
            return (T)Query(typeof(T), $"\"{map.PK.Name}\" = ?", primaryKey).First();
        }

        /// <summary>
        /// Rows of the type's table matching the optional where clause, in key order.
        /// </summary>
        public List<object> Query(Type type, string where, params object[] args)
        {
            var map = GetMapping(type);
            var select = string.Join(", ", map.Columns.Select(c => $"\"{c.Name}\" as \"{c.Property.Name}\""));
            var sql = $"select {select} from \"{map.TableName}\"" + (where == null ? "" : " where " + where) +
                      (map.PK == null ? "" : $" order by \"{map.PK.Name}\"");
            return _db.CreateCommand(sql, args).ExecuteQuery<object>(_db.GetMapping(type));
        }

        public int Insert(object obj) => Write(obj, false);

        /// <summary>
        /// An auto-increment key still at 0 marks a new row, which gets a fresh key.
        /// </summary>
        public int InsertOrReplace(object obj) => Write(obj, true);

        public int InsertAll(IEnumerable objects) => objects.Cast<object>().Sum(Insert);

        public int Update(object obj)
        {
            var map = GetMapping(obj.GetType());
            var columns = map.Columns.Where(c => !c.IsPK).ToList();
            var sets = string.Join(", ", columns.Select(c => $"\"{c.Name}\" = ?"));
            // With no [PrimaryKey] property map.PK is null and this throws NullReferenceException,
            // where SQLite.Net throws NotSupportedException for a table without a key.
            var args = columns.Select(c => c.Property.GetValue(obj)).Concat(new[] { map.PK.Property.GetValue(obj) });
            return _db.Execute($"update \"{map.TableName}\" set {sets} where \"{map.PK.Name}\" = ?", args.ToArray());
        }

        public int UpdateAll(IEnumerable objects) => objects.Cast<object>().Sum(Update);

        public int Delete(object obj)
        {
            var map = GetMapping(obj.GetType());
            // As in Update, a keyless type ends in NullReferenceException here rather than
            // SQLite.Net's NotSupportedException.
            return _db.Execute($"delete from \"{map.TableName}\" where \"{map.PK.Name}\" = ?", map.PK.Property.GetValue(obj));
        }

        public void RunInTransaction(Action action) => _db.RunInTransaction(action);

        private int Write(object obj, bool replace)
        {
            var map = GetMapping(obj.GetType());
            var isNew = map.PK != null && map.PK.IsAutoInc && Convert.ToInt64(map.PK.Property.GetValue(obj)) == 0;
            // SQLite.Net's insert-or-replace writes every column, the auto-increment key included,
            // so a key of 0 is stored as 0 there; here that column is dropped whenever the key is
            // 0 or the call is a plain insert.
            var columns = map.Columns.Where(c => !(c.IsAutoInc && (isNew || !replace))).ToList();
            var names = string.Join(", ", columns.Select(c => $"\"{c.Name}\""));
            var marks = string.Join(", ", columns.Select(c => "?"));
            var verb = replace && !isNew ? "insert or replace" : "insert";
            var count = _db.Execute($"{verb} into \"{map.TableName}\" ({names}) values ({marks})",
                columns.Select(c => c.Property.GetValue(obj)).ToArray());
            if (map.PK != null && map.PK.IsAutoInc && (isNew || !replace))
            {
                var id = _db.ExecuteScalar<long>("select last_insert_rowid()");
                map.PK.Property.SetValue(obj, Convert.ChangeType(id, map.PK.Property.PropertyType));
            }
            return count;
        }

        public void Dispose() => _db.Dispose();
    }

    /// <summary>
    /// A connection whose users take its lock to serialise their work.
    /// </summary>
    public class SQLiteConnectionWithLock : SQLiteConnection
    {
        private readonly object _lockPoint = new object();

        public SQLiteConnectionWithLock(string databasePath) : base(databasePath)
        {
        }

        public IDisposable Lock() => new LockWrapper(_lockPoint);

        private sealed class LockWrapper : IDisposable
        {
            private readonly object _lockPoint;

            public LockWrapper(object lockPoint)
            {
                _lockPoint = lockPoint;
                Monitor.Enter(_lockPoint);
            }

            public void Dispose() => Monitor.Exit(_lockPoint);
        }
    }
}
