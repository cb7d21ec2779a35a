// Stand-in for LINQ to SQL (System.Data.Linq) of the Windows Phone 8 SDK: Table<T> and its
// queries, run with LINQ to Objects over the context's objects for the stored rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace System.Data.Linq
{
    /// <summary>
    /// A table of the database: queryable, with the changes to submit.
    /// </summary>
    public sealed class Table<TEntity> : IQueryable<TEntity>, ITable where TEntity : class
    {
        private readonly DataContext _context;
        private readonly EntityMapping _mapping = EntityMapping.Get(typeof(TEntity));

        // one object per row (by primary key), with its column values when read or last submitted
        private readonly Dictionary<object, TEntity> _identity = new Dictionary<object, TEntity>();
        private readonly Dictionary<object, object[]> _originals = new Dictionary<object, object[]>(ReferenceEqualityComparer.Instance);
        private readonly List<TEntity> _inserts = new List<TEntity>();
        private readonly List<TEntity> _deletes = new List<TEntity>();

        internal Table(DataContext context)
        {
            _context = context;
        }

        public void InsertOnSubmit(TEntity entity)
        {
            _inserts.Add(entity);
        }

        /// <summary>
        /// Any entity is queued and later matched by key alone; LINQ to SQL throws
        /// InvalidOperationException for one this context has not attached or read.
        /// </summary>
        public void DeleteOnSubmit(TEntity entity)
        {
            _deletes.Add(entity);
        }

        public void DeleteAllOnSubmit<TSubEntity>(IEnumerable<TSubEntity> entities) where TSubEntity : TEntity
        {
            foreach (TSubEntity entity in entities.ToList())
            {
                DeleteOnSubmit(entity);
            }
        }

        Type IQueryable.ElementType
        {
            get { return typeof(TEntity); }
        }

        Expression IQueryable.Expression
        {
            get { return Expression.Constant(this); }
        }

        IQueryProvider IQueryable.Provider
        {
            get { return QueryProvider.Instance; }
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return Load().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        string ITable.Name
        {
            get { return _mapping.TableName; }
        }

        IQueryable ITable.Load()
        {
            return Load().AsQueryable();
        }

        /// <summary>
        /// The stored rows as this context's objects: rows already read give the same object.
        /// </summary>
        private List<TEntity> Load()
        {
            List<TEntity> result = new List<TEntity>();
            foreach (JsonNode row in _context.ReadRows(_mapping.TableName))
            {
                object key = Read(row, _mapping.Key);
                TEntity entity;
                if (!_identity.TryGetValue(key, out entity))
                {
                    entity = Activator.CreateInstance<TEntity>();
                    foreach (PropertyInfo column in _mapping.Columns)
                    {
                        column.SetValue(entity, Read(row, column));
                    }

                    _identity[key] = entity;
                    _originals[entity] = _mapping.ValuesOf(entity);
                }

                result.Add(entity);
            }

            return result;
        }

        void ITable.Apply(JsonArray rows)
        {
            foreach (TEntity entity in _deletes)
            {
                JsonNode row = Find(rows, _mapping.KeyOf(entity));
                // A delete whose row is already gone passes silently, as does an update of a
                // missing row below; LINQ to SQL reports both as a ChangeConflictException.
                if (row != null)
                {
                    rows.Remove(row);
                }
            }

            // updates: the changed columns of the objects read through this context
            foreach (KeyValuePair<object, TEntity> pair in _identity)
            {
                JsonNode row = Find(rows, pair.Key);
                if (row == null || _deletes.Contains(pair.Value))
                {
                    continue;
                }

                object[] original = _originals[pair.Value];
                object[] current = _mapping.ValuesOf(pair.Value);
                for (int i = 0; i < current.Length; i++)
                {
                    // A changed column overwrites whatever the file holds now, even another
                    // context's later change; LINQ to SQL's default check compares the original
                    // values and throws ChangeConflictException instead.
                    if (!Equals(original[i], current[i]))
                    {
                        row[_mapping.Columns[i].Name] = JsonSerializer.SerializeToNode(current[i], _mapping.Columns[i].PropertyType);
                    }
                }
            }

            foreach (TEntity entity in _inserts)
            {
                if (_mapping.KeyIsDbGenerated)
                {
                    // The key is one more than the largest stored: keys 1, 2 and 5 give 6, an
                    // empty table gives 1; deleting row 6 and inserting again gives 6 once more,
                    // which an identity column never reuses.
                    long max = 0;
                    foreach (JsonNode row in rows)
                    {
                        max = Math.Max(max, Convert.ToInt64(Read(row, _mapping.Key)));
                    }

                    _mapping.Key.SetValue(entity, Convert.ChangeType(max + 1, _mapping.Key.PropertyType));
                }

                JsonObject added = new JsonObject();
                foreach (PropertyInfo column in _mapping.Columns)
                {
                    added[column.Name] = JsonSerializer.SerializeToNode(column.GetValue(entity), column.PropertyType);
                }

                // A key set by the caller that already exists becomes a second row with that key,
                // where the database rejects a duplicate primary key.
                rows.Add(added);
            }
        }

        void ITable.AcceptChanges()
        {
            foreach (TEntity entity in _deletes)
            {
                object key = _mapping.KeyOf(entity);
                TEntity tracked;
                if (_identity.TryGetValue(key, out tracked))
                {
                    _identity.Remove(key);
                    _originals.Remove(tracked);
                }
            }

            foreach (TEntity entity in _inserts)
            {
                _identity[_mapping.KeyOf(entity)] = entity;
            }

            foreach (TEntity entity in _identity.Values)
            {
                _originals[entity] = _mapping.ValuesOf(entity);
            }

            _inserts.Clear();
            _deletes.Clear();
        }

        private JsonNode Find(JsonArray rows, object key)
        {
            return rows.FirstOrDefault(row => Equals(Read(row, _mapping.Key), key));
        }

        private static object Read(JsonNode row, PropertyInfo column)
        {
            JsonNode value = row[column.Name];
            if (value == null)
            {
                return column.PropertyType.IsValueType ? Activator.CreateInstance(column.PropertyType) : null;
            }

            return value.Deserialize(column.PropertyType);
        }
    }

    /// <summary>
    /// Runs the queries on tables: rewritten for LINQ to SQL's meaning, then LINQ to Objects.
    /// </summary>
    internal sealed class QueryProvider : IQueryProvider
    {
        public static readonly QueryProvider Instance = new QueryProvider();

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression)
        {
            return new Query<TElement>(expression);
        }

        public IQueryable CreateQuery(Expression expression)
        {
            Type sequence = expression.Type.IsGenericType && expression.Type.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? expression.Type
                : expression.Type.GetInterfaces().First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return (IQueryable)Activator.CreateInstance(typeof(Query<>).MakeGenericType(sequence.GetGenericArguments()[0]), expression);
        }

        /// <summary>
        /// Whatever LINQ to Objects can run works here, the app's own methods included, where LINQ
        /// to SQL throws NotSupportedException for what it cannot translate to SQL.
        /// </summary>
        public TResult Execute<TResult>(Expression expression)
        {
            IQueryProvider objects = new EnumerableQuery<TResult>(Enumerable.Empty<TResult>());
            return objects.Execute<TResult>(new QueryRewriter().Visit(expression));
        }

        public object Execute(Expression expression)
        {
            IQueryProvider objects = new EnumerableQuery<object>(Enumerable.Empty<object>());
            return objects.Execute(new QueryRewriter().Visit(expression));
        }
    }

    internal sealed class Query<T> : IOrderedQueryable<T>
    {
        public Query(Expression expression)
        {
            Expression = expression;
        }

        public Type ElementType
        {
            get { return typeof(T); }
        }

        public Expression Expression { get; private set; }

        public IQueryProvider Provider
        {
            get { return QueryProvider.Instance; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return QueryProvider.Instance.Execute<IEnumerable<T>>(Expression).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Gives a query LINQ to SQL's meaning under LINQ to Objects: tables become the context's
    /// objects, entities compare by primary key, the Value of a NULL gives the default instead
    /// of throwing (a NULL date orders first), text orders without regard to case.
    /// </summary>
    internal sealed class QueryRewriter : ExpressionVisitor
    {
        private static readonly MethodInfo EntityEqualsMethod = typeof(EntityMapping).GetMethod("EntityEquals");
        private static readonly string[] Orderings = { "OrderBy", "OrderByDescending", "ThenBy", "ThenByDescending" };

        protected override Expression VisitConstant(ConstantExpression node)
        {
            ITable table = node.Value as ITable;
            if (table == null)
            {
                return node;
            }

            return Expression.Constant(table.Load(), typeof(IQueryable<>).MakeGenericType(table.ElementType));
        }

        protected override Expression VisitBinary(BinaryExpression node)
        {
            // String == and != are left ordinal, hence case-sensitive, unlike the phone database's
            // default case-insensitive comparison.
            if ((node.NodeType == ExpressionType.Equal || node.NodeType == ExpressionType.NotEqual) && node.Method == null
                && (EntityMapping.IsEntity(node.Left.Type) || EntityMapping.IsEntity(node.Right.Type)))
            {
                Expression equals = Expression.Call(EntityEqualsMethod,
                    Expression.Convert(Visit(node.Left), typeof(object)),
                    Expression.Convert(Visit(node.Right), typeof(object)));
                return node.NodeType == ExpressionType.Equal ? equals : Expression.Not(equals);
            }

            return base.VisitBinary(node);
        }

        protected override Expression VisitMember(MemberExpression node)
        {
            if (node.Member.Name == "Value" && Nullable.GetUnderlyingType(node.Expression.Type) != null)
            {
                Expression nullable = Visit(node.Expression);
                return Expression.Call(nullable, nullable.Type.GetMethod("GetValueOrDefault", Type.EmptyTypes));
            }

            return base.VisitMember(node);
        }

        protected override Expression VisitMethodCall(MethodCallExpression node)
        {
            MethodInfo method = node.Method;
            if (method.DeclaringType == typeof(Queryable) && node.Arguments.Count == 2 && Orderings.Contains(method.Name)
                && method.GetGenericArguments()[1] == typeof(string))
            {
                MethodInfo withComparer = typeof(Queryable).GetMethods()
                    .Single(m => m.Name == method.Name && m.GetParameters().Length == 3)
                    .MakeGenericMethod(method.GetGenericArguments());
                return Expression.Call(withComparer, Visit(node.Arguments[0]), Visit(node.Arguments[1]),
                    Expression.Constant(StringComparer.CurrentCultureIgnoreCase, typeof(IComparer<string>)));
            }

            return base.VisitMethodCall(node);
        }
    }
}
