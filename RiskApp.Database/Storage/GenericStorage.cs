using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using RiskApp.Database.Models;
using SQLite.Net.Async;
using SQLiteNetExtensionsAsync.Extensions;

namespace RiskApp.Database.Storage
{
	public class GenericStorage : IGenericStorage
	{
		private readonly SQLite.Net.SQLiteConnectionWithLock _syncConnection;

		private readonly SQLiteAsyncConnection _asyncConnection;

		public GenericStorage (ISQLite dbConnection)
		{
			_syncConnection = dbConnection.GetConnection ();
			// The async wrapper reuses the one locked connection created above, so synchronous and
			// asynchronous calls go through the same connection and its lock.
			_asyncConnection = new SQLiteAsyncConnection (() => this._syncConnection);
			// The tables are created while the object is being built, so every other method can
			// assume they exist.
			InitializeTables ();
		}

		/// <summary>
		/// Public, so it can be called again later; repeat calls only create what is missing.
		/// </summary>
		public void InitializeTables()
		{
			// Holding the connection lock keeps the table creation from interleaving with async
			// work on the same connection.
			using (_syncConnection.Lock ()) {
				// CreateTable creates a missing table or adds missing columns, so running this on
				// every start leaves existing data in place.
				_syncConnection.CreateTable<AssessmentDTO> ();
				_syncConnection.CreateTable<TaskDTO> ();
				_syncConnection.CreateTable<ParticipantDTO> ();
				_syncConnection.CreateTable<HazardDTO> ();
				_syncConnection.CreateTable<ControlDTO> ();
				_syncConnection.CreateTable<ProposedControlDTO> ();
			}
		}

		/// <summary>
		/// Gets an entity of given type and primary key.
		/// </summary>
		/// <param name="primaryKey">A value specifying the entity's primary key.</param>
		/// <returns>
		/// The matching entity if found.
		/// Null otherwise.
		/// </returns>
		public async Task<TEntity> GetAsync<TEntity> (object primaryKey) where TEntity : class, IEntity, new()
		{
			// Whether it returns null or throws when no row has the key depends on SQLite.Net.
			return await _asyncConnection.GetAsync<TEntity> (primaryKey);
		}

		/// <summary>
		/// Builds the filter e =&gt; e.EntityId == entityId as an expression tree, because TEntity
		/// is only known as IEntity and SQLite.Net must translate the filter to SQL. Returns the
		/// first match, or null when no row has that id.
		/// </summary>
		public async Task<TEntity> GetWithChildrenAsync<TEntity> (int entityId, bool recursive = false)
			where TEntity : class, IEntity, new ()
		{
			ParameterExpression param = Expression.Parameter (typeof(TEntity), "e");
			MemberExpression memberExpression = Expression.Property (param, typeof(IEntity).GetMethod ("get_EntityId"));
			ConstantExpression constExp = Expression.Constant (entityId);
			BinaryExpression binaryExpression = Expression.Equal (memberExpression, constExp);
			var toReturn = await _asyncConnection.GetAllWithChildrenAsync<TEntity> (Expression.Lambda<Func<TEntity, bool>> (binaryExpression, param), recursive);
			return toReturn.FirstOrDefault ();
		}

		/// <summary>
		/// Gets all entities of specified type, matching the specified filter.
		/// </summary>
		/// <param name="filter">An expression tree.</param>
		/// <returns>
		/// A list of matching entities.
		/// </returns>
		public async Task<List<TEntity>> GetAllAsync<TEntity> (Expression<Func<TEntity, bool>> filter = null)
			where TEntity : class, IEntity, new()
		{
			var query = _asyncConnection.Table<TEntity>();
			if (filter != null) {
				// The filter is translated to SQL, so it can only use members and operators that
				// SQLite.Net can map to columns.
				query = query.Where (filter);
			}
			return await query.ToListAsync ();
		}

		/// <summary>
		/// Gets all entities of specified type, matching the specified filter,
		/// including related entities.
		/// </summary>
		/// <param name="filter">An expression tree.</param>
		/// <returns>
		/// A list of matching entities.
		/// </returns>
		public async Task<List<TEntity>> GetAllWithChildrenAsync<TEntity> (
			Expression<Func<TEntity, bool>> filter = null,
			bool recursive = false) where TEntity : class, IEntity, new ()
		{
			// Related entities are always loaded recursively here, whatever the recursive argument
			// says; the argument is accepted but not passed on.
			return await _asyncConnection.GetAllWithChildrenAsync<TEntity> (filter, true);
		}

		/// <summary>
		/// Inserts a new entity.
		/// </summary>
		/// <param name="entity">Entity to insert.</param>
		/// <returns>
		/// Number of rows added to the table.
		/// </returns>
		public async Task<int> InsertAsync<TEntity> (TEntity entity) where TEntity : class, IEntity
		{
			return await _asyncConnection.InsertAsync (entity);
		}

		/// <summary>
		/// Inserts an entity and all its children.
		/// </summary>
		/// <param name="entity">Entity to insert.</param>
		/// <returns>
		/// Nothing
		/// </returns>
		public async Task InsertWithChildrenAsync<TEntity> (TEntity entity) where TEntity : class, IEntity
		{
			// Children are always inserted recursively here, down through the whole relationship
			// hierarchy.
			await _asyncConnection.InsertWithChildrenAsync (entity, true);
		}

		/// <summary>
		/// Deletes an entity.
		/// </summary>
		/// <param name="entity">Entity to delete.</param>
		/// <param name="recursive">If true it deletes recursively all the hierarchy of dependent objects.</param>
		/// <returns>
		/// Nothing
		/// </returns>
		public async Task DeleteAsync<TEntity> (TEntity entity, bool recursive) where TEntity : class, IEntity
		{
			// When recursive is false, only this row is removed; dependent rows are left in the
			// table.
			await _asyncConnection.DeleteAsync (entity, recursive);
		}

		/// <summary>
		/// Deletes the given entities from the database.
		/// </summary>
		/// <param name="entities"> List of entities to delete.</param>
		/// <param name="recursive">If true it deletes recursively all the hierarchy of dependent objects.</param>
		/// <returns>
		/// Nothing
		/// </returns>
		public async Task DeleteAllAsync<TEntity> (IEnumerable<TEntity> entities, bool recursive) where TEntity : class, IEntity
		{
			// The recursive flag is applied the same way to every entity in the list.
			await _asyncConnection.DeleteAllAsync (entities, recursive);
		}

		/// <summary>
		/// Updates an entity.
		/// </summary>
		/// <param name="entity">Entity to update.</param>
		/// <returns>
		/// Number of rows affected in the table
		/// </returns>
		public async Task<int> UpdateAsync<TEntity> (TEntity entity) where TEntity : class, IEntity
		{
			return await _asyncConnection.UpdateAsync (entity);
		}

		/// <summary>
		/// Updates a list of entities.
		/// </summary>
		/// <param name="toUpdate">List of entities to update.</param>
		/// <returns>
		/// Number of rows affected in the table
		/// </returns>
		public async Task<int> UpdateAllAsync<TEntity> (IEnumerable<TEntity> toUpdate) where TEntity : class, IEntity
		{
			// The return value is the total number of rows affected across all the given entities.
			return await _asyncConnection.UpdateAllAsync (toUpdate);
		}

		/// <summary>
		/// Inserts or replaces an existing entity and all its children.
		/// </summary>
		/// <param name="entity">Entity to insert or replace.</param>
		/// <returns>
		/// Nothing
		/// </returns>
		public async Task InsertOrReplaceWithChildrenAsync<TEntity> (TEntity entity) where TEntity : class, IEntity
		{
			// Always recursive: the entity and every related object beneath it are inserted or
			// replaced.
			await _asyncConnection.InsertOrReplaceWithChildrenAsync (entity, true);
		}

		/// <summary>
		/// Insert a list of new entities of a given type.
		/// </summary>
		/// <param name="entities">List of Entities to insert.</param>
		/// <returns>
		/// Number of rows added.
		/// </returns>
		public async Task<int> InsertAllAsync<TEntity> (IEnumerable<TEntity> entities) where TEntity : class, IEntity
		{
			// The return value is the total number of rows added across all the given entities.
			return await _asyncConnection.InsertAllAsync (entities);
		}

		/// <summary>
		/// Inserts all specified entities and their related entities.
		/// </summary>
		/// <param name="entities">The entities.</param>
		/// <param name="recursive">if set to <c>true</c> it insert all child objects recursively.</param>
		public async Task InsertAllWithChildrenAsync<TEntity> (IEnumerable<TEntity> entities, bool recursive = false) where TEntity : class, IEntity
		{
			// Unlike the single-entity insert, recursion is off by default here, so only direct
			// children are written unless the caller asks for more.
			await _asyncConnection.InsertAllWithChildrenAsync (entities, recursive);
		}

		/// <summary>
		/// Inserts or replaces all specified entities and their related entities.
		/// </summary>
		/// <param name="entities">The entities.</param>
		public async Task InsertOrReplaceAllWithChildrenAsync<TEntity> (IEnumerable<TEntity> entities) where TEntity : class, IEntity
		{
			// Always recursive, like the single-entity insert-or-replace.
			await _asyncConnection.InsertOrReplaceAllWithChildrenAsync (entities, true);
		}

		/// <summary>
		/// Counts the number of entities of given type.
		/// </summary>
		/// <param name="filter">An expression tree.</param>
		/// <returns>
		/// Number of matching entities
		/// </returns>
		public Task<int> CountAsync<TEntity> (Expression<Func<TEntity, bool>> filter = null) where TEntity : class, IEntity
		{

			var query = _asyncConnection.Table<TEntity> ();
			// With no filter, every row of the table is counted.
			return filter == null ? query.CountAsync () : query.Where (filter).CountAsync ();
		}
	}
}
