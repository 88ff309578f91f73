// Stand-in for SQLite.Net-PCL (not served by a registry): maps a class and its SQLite.Net attributes
// to a table, since sqlite-net-pcl's own mapper reads only its own attribute types.
// (Attribute names are qualified: the outer namespace SQLite holds sqlite-net-pcl's own ones.)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SQLite.Net
{
    public class TableMapping
    {
        public TableMapping(Type type)
        {
            MappedType = type;
            TableName = type.GetCustomAttribute<Attributes.TableAttribute>()?.Name ?? type.Name;
            // Only properties of a type SQLite can hold become columns; relationship lists do not.
            Columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && IsStorable(p.PropertyType))
                .Select(p => new Column(p))
                .ToList();
            PK = Columns.FirstOrDefault(c => c.IsPK);
        }

        public Type MappedType { get; }
        public string TableName { get; }
        public IList<Column> Columns { get; }
        public Column PK { get; }

        private static bool IsStorable(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) ||
                   type == typeof(decimal) || type == typeof(Guid);
        }

        public class Column
        {
            public Column(PropertyInfo property)
            {
                Property = property;
                Name = property.GetCustomAttribute<Attributes.ColumnAttribute>()?.Name ?? property.Name;
                IsPK = property.IsDefined(typeof(Attributes.PrimaryKeyAttribute));
                IsAutoInc = property.IsDefined(typeof(Attributes.AutoIncrementAttribute));
                IsNotNull = property.IsDefined(typeof(Attributes.NotNullAttribute));
            }

            public PropertyInfo Property { get; }
            public string Name { get; }
            public bool IsPK { get; }
            public bool IsAutoInc { get; }
            public bool IsNotNull { get; }

            public string SqlType
            {
                get
                {
                    var type = Nullable.GetUnderlyingType(Property.PropertyType) ?? Property.PropertyType;
                    if (type == typeof(string) || type == typeof(Guid)) return "varchar";
                    if (type == typeof(float) || type == typeof(double) || type == typeof(decimal)) return "float";
                    return "integer";
                }
            }
        }
    }
}
