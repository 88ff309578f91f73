// Stand-in for SQLiteNetExtensions (not served by a registry): the "with children" calls the data
// layer makes, following [OneToMany]/[ForeignKey] and their cascade.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using SQLite.Net;
using SQLite.Net.Async;
using SQLiteNetExtensions.Attributes;

namespace SQLiteNetExtensionsAsync.Extensions
{
    public static class AsyncExtensions
    {
        /// <summary>
        /// The filter is compiled and run over every stored row in memory, while
        /// SQLiteNetExtensions hands it to a table query that turns it into SQL; the rows returned
        /// are the same.
        /// </summary>
        public static Task<List<T>> GetAllWithChildrenAsync<T>(this SQLiteAsyncConnection connection,
            Expression<Func<T, bool>> filter = null, bool recursive = false) where T : class
        {
            var match = filter?.Compile();
            return connection.RunLockedAsync(c =>
            {
                var list = c.Query(typeof(T), null).Cast<T>().Where(e => match == null || match(e)).ToList();
                list.ForEach(e => ReadChildren(c, e, recursive));
                return list;
            });
        }

        public static Task InsertWithChildrenAsync(this SQLiteAsyncConnection connection, object entity, bool recursive = false) =>
            Write(connection, new[] { entity }, false, recursive);

        public static Task InsertAllWithChildrenAsync(this SQLiteAsyncConnection connection, IEnumerable entities, bool recursive = false) =>
            Write(connection, entities, false, recursive);

        public static Task InsertOrReplaceWithChildrenAsync(this SQLiteAsyncConnection connection, object entity, bool recursive = false) =>
            Write(connection, new[] { entity }, true, recursive);

        public static Task InsertOrReplaceAllWithChildrenAsync(this SQLiteAsyncConnection connection, IEnumerable entities, bool recursive = false) =>
            Write(connection, entities, true, recursive);

        public static Task DeleteAsync(this SQLiteAsyncConnection connection, object entity, bool recursive) =>
            DeleteAllAsync(connection, new[] { entity }, recursive);

        public static Task DeleteAllAsync(this SQLiteAsyncConnection connection, IEnumerable entities, bool recursive) =>
            connection.RunLockedAsync(c =>
            {
                c.RunInTransaction(() =>
                {
                    foreach (var entity in entities) Delete(c, entity, recursive);
                });
                return 0;
            });

        private static Task Write(SQLiteAsyncConnection connection, IEnumerable entities, bool replace, bool recursive) =>
            connection.RunLockedAsync(c =>
            {
                c.RunInTransaction(() =>
                {
                    foreach (var entity in entities)
                    {
                        if (replace) c.InsertOrReplace(entity); else c.Insert(entity);
                        WriteChildren(c, entity, replace, recursive);
                    }
                });
                return 0;
            });

        private sealed class Relation
        {
            public PropertyInfo List;
            public Type ChildType;
            public TableMapping.Column ForeignKey;
            public CascadeOperation Cascade;
        }

        private static IEnumerable<Relation> Relations(SQLiteConnection c, Type parentType) =>
            parentType.GetProperties()
                .Where(p => p.IsDefined(typeof(OneToManyAttribute)))
                .Select(p =>
                {
                    var childType = p.PropertyType.GetGenericArguments()[0];
                    return new Relation
                    {
                        List = p,
                        ChildType = childType,
                        ForeignKey = c.GetMapping(childType).Columns.First(col =>
                            col.Property.GetCustomAttribute<ForeignKeyAttribute>()?.ForeignType == parentType),
                        Cascade = p.GetCustomAttribute<OneToManyAttribute>().CascadeOperations
                    };
                });

        private static object KeyOf(SQLiteConnection c, object entity) => c.GetMapping(entity.GetType()).PK.Property.GetValue(entity);

        private static List<object> StoredChildren(SQLiteConnection c, Relation relation, object parent) =>
            c.Query(relation.ChildType, $"\"{relation.ForeignKey.Name}\" = ?", KeyOf(c, parent));

        private static void ReadChildren(SQLiteConnection c, object parent, bool recursive)
        {
            foreach (var relation in Relations(c, parent.GetType()))
            {
                var list = (IList)Activator.CreateInstance(relation.List.PropertyType);
                foreach (var child in StoredChildren(c, relation, parent))
                {
                    // Direct children are always loaded; their own children only when recursive
                    // and the relation cascades reads.
                    if (recursive && relation.Cascade.HasFlag(CascadeOperation.CascadeRead)) ReadChildren(c, child, true);
                    list.Add(child);
                }
                relation.List.SetValue(parent, list);
            }
        }

        private static void WriteChildren(SQLiteConnection c, object parent, bool replace, bool recursive)
        {
            foreach (var relation in Relations(c, parent.GetType()))
            {
                var children = ((IEnumerable)relation.List.GetValue(parent))?.Cast<object>().ToList() ?? new List<object>();
                // Here a cascading relation's children are inserted even when recursive is false,
                // which only decides whether grandchildren are written; SQLiteNetExtensions
                // inserts children only on a recursive call.
                if (relation.Cascade.HasFlag(CascadeOperation.CascadeInsert))
                {
                    foreach (var child in children)
                    {
                        relation.ForeignKey.Property.SetValue(child, KeyOf(c, parent));
                        if (replace) c.InsertOrReplace(child); else c.Insert(child);
                        if (recursive) WriteChildren(c, child, replace, true);
                    }
                }

                // A child that left the list no longer belongs to this parent.
                var kept = children.Select(child => KeyOf(c, child)).ToList();
                foreach (var stale in StoredChildren(c, relation, parent).Where(s => !kept.Contains(KeyOf(c, s))))
                {
                    // Stale children are deleted, cascading by their relation's delete flag, where
                    // SQLiteNetExtensions keeps such rows and sets their foreign key to null.
                    Delete(c, stale, relation.Cascade.HasFlag(CascadeOperation.CascadeDelete));
                }
            }
        }

        private static void Delete(SQLiteConnection c, object entity, bool recursive)
        {
            if (recursive)
            {
                foreach (var relation in Relations(c, entity.GetType()).Where(r => r.Cascade.HasFlag(CascadeOperation.CascadeDelete)))
                {
                    foreach (var child in StoredChildren(c, relation, entity)) Delete(c, child, true);
                }
            }
            c.Delete(entity);
        }
    }
}
