// Stand-in for LINQ to SQL (System.Data.Linq) of the Windows Phone 8 SDK: the mapping
// attributes [Table] and [Column], and how an entity class maps to its table.
using System;
using System.Linq;
using System.Reflection;
using System.Data.Linq.Mapping;

namespace System.Data.Linq.Mapping
{
    /// <summary>
    /// Marks a class as an entity kept in a table named after the class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TableAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a property as a column of the entity's table.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ColumnAttribute : Attribute
    {
        public bool IsPrimaryKey { get; set; }

        public bool IsDbGenerated { get; set; }
    }
}

namespace System.Data.Linq
{
    /// <summary>
    /// How an entity type maps to its table: its name, the [Column] properties, the primary key.
    /// </summary>
    internal sealed class EntityMapping
    {
        public readonly string TableName;
        public readonly PropertyInfo[] Columns;
        public readonly PropertyInfo Key;
        public readonly bool KeyIsDbGenerated;

        private EntityMapping(Type type)
        {
            TableName = type.Name;
            Columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetCustomAttribute<ColumnAttribute>(true) != null)
                .ToArray();
            Key = Columns.First(p => p.GetCustomAttribute<ColumnAttribute>(true).IsPrimaryKey);
            KeyIsDbGenerated = Key.GetCustomAttribute<ColumnAttribute>(true).IsDbGenerated;
        }

        public static bool IsEntity(Type type)
        {
            return type.GetCustomAttribute<TableAttribute>(true) != null;
        }

        public static EntityMapping Get(Type type)
        {
            return new EntityMapping(type);
        }

        public object KeyOf(object entity)
        {
            return Key.GetValue(entity);
        }

        public object[] ValuesOf(object entity)
        {
            return Columns.Select(c => c.GetValue(entity)).ToArray();
        }

        /// <summary>
        /// LINQ to SQL's entity equality: two entities are equal when their primary keys are.
        /// </summary>
        public static bool EntityEquals(object left, object right)
        {
            return Equals(Get(left.GetType()).KeyOf(left), Get(right.GetType()).KeyOf(right));
        }
    }
}
