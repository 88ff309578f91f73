/*
 * Declares asynchronous create, read, update, delete and count operations over any IEntity type,
 * with WithChildren variants that also cover related entities. Read methods require a
 * parameterless constructor so results can be instantiated, and filters are optional expression
 * trees.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using RiskApp.Database.Models;

namespace RiskApp.Database.Storage
{
    public interface IGenericStorage
    {
        void InitializeTables ();

        // SELECTS

        Task<TEntity> GetAsync<TEntity> (object primaryKey) where TEntity : class, IEntity, new();

        /// <summary>
        /// Takes the integer EntityId, unlike GetAsync, which accepts any primary key object;
        /// recursive defaults to false.
        /// </summary>
        Task<TEntity> GetWithChildrenAsync<TEntity> (int entityId, bool recursive = false) where TEntity : class, IEntity, new();

        Task<List<TEntity>> GetAllAsync<TEntity> (Expression<Func<TEntity, bool>> filter = null) where TEntity : class, IEntity, new();

        /// <summary>
        /// Both filter and recursive are optional; AssessmentsRepository passes neither when
        /// loading assessments.
        /// </summary>
        Task<List<TEntity>> GetAllWithChildrenAsync<TEntity> (Expression<Func<TEntity, bool>> filter = null, bool recursive = false) where TEntity : class, IEntity, new();

        // INSERT, DELETE, UPDATE

        Task<int> InsertAsync<TEntity> (TEntity entity) where TEntity : class, IEntity;

        Task InsertWithChildrenAsync<TEntity> (TEntity entity) where TEntity : class, IEntity;

        Task DeleteAsync<TEntity> (TEntity entity, bool recursive) where TEntity : class, IEntity;

        Task DeleteAllAsync<TEntity> (IEnumerable<TEntity> entities, bool recursive) where TEntity : class, IEntity;

        Task<int> UpdateAsync<TEntity> (TEntity entity) where TEntity : class, IEntity;

        Task<int> UpdateAllAsync<TEntity> (IEnumerable<TEntity> toUpdate) where TEntity : class, IEntity;

        /// <summary>
        /// AssessmentsRepository relies on this for its upserts, so changes here alter how
        /// assessments are saved.
        /// </summary>
        Task InsertOrReplaceWithChildrenAsync<TEntity> (TEntity entity) where TEntity : class, IEntity;

        Task<int> InsertAllAsync<TEntity> (IEnumerable<TEntity> entities) where TEntity : class, IEntity;

        Task InsertAllWithChildrenAsync<TEntity> (IEnumerable<TEntity> entities, bool recursive = false) where TEntity : class, IEntity;

        Task InsertOrReplaceAllWithChildrenAsync<TEntity> (IEnumerable<TEntity> entities) where TEntity : class, IEntity;

        Task<int> CountAsync<TEntity> (Expression<Func<TEntity, bool>> filter = null) where TEntity : class, IEntity;
    }
}
