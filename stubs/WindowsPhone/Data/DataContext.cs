// Stand-in for LINQ to SQL (System.Data.Linq) of the Windows Phone 8 SDK: the DataContext.
// The database "isostore:/name.sdf" is the plain JSON file IsolatedStore/name.sdf beside the
// app's assemblies: one array of rows per table, a row being the [Column] values by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace System.Data.Linq
{
    /// <summary>
    /// What the context needs of each of its tables.
    /// </summary>
    internal interface ITable : IQueryable
    {
        string Name { get; }
        IQueryable Load();
        void Apply(JsonArray rows);
        void AcceptChanges();
    }

    /// <summary>
    /// The entry point to a database: its tables, and the changes to submit.
    /// </summary>
    public class DataContext : IDisposable
    {
        private readonly string _path;
        private readonly List<ITable> _tables = new List<ITable>();

        public DataContext(string connectionString)
        {
            _path = PathOf(connectionString);

            // fill the subclass's public Table<T> fields
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(Table<>))
                {
                    ITable table = (ITable)Activator.CreateInstance(field.FieldType, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { this }, null);
                    field.SetValue(this, table);
                    _tables.Add(table);
                }
            }
        }

        public bool DatabaseExists()
        {
            return File.Exists(_path);
        }

        public void CreateDatabase()
        {
            JsonObject root = new JsonObject();
            foreach (ITable table in _tables)
            {
                root[table.Name] = new JsonArray();
            }

            WriteStore(root);
        }

        /// <summary>
        /// Applies this context's inserts, updates and deletes to what the file holds now.
        /// </summary>
        public void SubmitChanges()
        {
            JsonObject root = ReadStore();
            foreach (ITable table in _tables)
            {
                table.Apply(RowsOf(root, table.Name));
            }

            WriteStore(root);
            foreach (ITable table in _tables)
            {
                table.AcceptChanges();
            }
        }

        public void Dispose()
        {
        }

        internal JsonArray ReadRows(string tableName)
        {
            return RowsOf(ReadStore(), tableName);
        }

        private static string PathOf(string connectionString)
        {
            // "isostore:/name.sdf": the file name.sdf in the IsolatedStore folder beside the app
            string name = connectionString.Trim();
            if (name.StartsWith("isostore:", StringComparison.OrdinalIgnoreCase))
            {
                name = name.Substring("isostore:".Length);
            }

            return Path.Combine(System.IO.IsolatedStorage.IsolatedStorageSettings.Folder, name.TrimStart('/', '\\'));
        }

        private JsonObject ReadStore()
        {
            return (JsonObject)JsonNode.Parse(File.ReadAllText(_path));
        }

        private void WriteStore(JsonObject root)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllText(_path, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }

        private static JsonArray RowsOf(JsonObject root, string tableName)
        {
            return (JsonArray)root[tableName];
        }
    }
}
