// Stand-in for SQLite.Net-PCL (not served by a registry): the async connection and table query
// the data layer uses; each call runs on the shared locked connection off the calling thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace SQLite.Net.Async
{
    public class SQLiteAsyncConnection
    {
        private readonly Func<SQLiteConnectionWithLock> _connectionFactory;

        public SQLiteAsyncConnection(Func<SQLiteConnectionWithLock> connectionFactory)
        {
            _connectionFactory = connectionFactory;
        }

        public SQLiteConnectionWithLock GetConnection() => _connectionFactory();

        /// <summary>
        /// Runs the work under the connection's lock on a pool thread.
        /// </summary>
        public Task<T> RunLockedAsync<T>(Func<SQLiteConnectionWithLock, T> work)
        {
            return Task.Run(() =>
            {
                var connection = GetConnection();
                using (connection.Lock())
                {
                    return work(connection);
                }
            });
        }

        public Task<T> GetAsync<T>(object primaryKey) where T : class => RunLockedAsync(c => c.Get<T>(primaryKey));

        public AsyncTableQuery<T> Table<T>() where T : class => new AsyncTableQuery<T>(this, null);

        public Task<int> InsertAsync(object obj) => RunLockedAsync(c => c.Insert(obj));

        public Task<int> InsertAllAsync(IEnumerable objects) => RunLockedAsync(c => c.InsertAll(objects));

        public Task<int> UpdateAsync(object obj) => RunLockedAsync(c => c.Update(obj));

        public Task<int> UpdateAllAsync(IEnumerable objects) => RunLockedAsync(c => c.UpdateAll(objects));
    }

    /// <summary>
    /// Filters are applied to the table's rows in memory.
    /// </summary>
    public class AsyncTableQuery<T> where T : class
    {
        private readonly SQLiteAsyncConnection _connection;
        private readonly Func<T, bool> _filter;

        public AsyncTableQuery(SQLiteAsyncConnection connection, Func<T, bool> filter)
        {
            _connection = connection;
            _filter = filter;
        }

        public AsyncTableQuery<T> Where(Expression<Func<T, bool>> predicate)
        {
            var added = predicate.Compile();
            return new AsyncTableQuery<T>(_connection, _filter == null ? added : e => _filter(e) && added(e));
        }

        public Task<List<T>> ToListAsync() =>
            _connection.RunLockedAsync(c => c.Query(typeof(T), null).Cast<T>().Where(e => _filter == null || _filter(e)).ToList());

        public async Task<int> CountAsync() => (await ToListAsync()).Count;
    }
}
