// Stand-in for Entity Framework 5 (EF 5 is not served and EF 6 has no SQLite provider usable here; see README).
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Mono.Data.Sqlite;

namespace System.Data.Entity
{
    /// <summary>
    /// A unit of work over an SQLite file: tracks the entities it reads or is given (one instance
    /// per ID) and writes the Added, Modified and Deleted ones in SaveChanges.
    /// </summary>
    public class DbContext : IDisposable
    {
        private sealed class Tracked
        {
            public object Entity;
            public EntityMap Map;
            public EntityState State;
            public object[] Snapshot;
        }

        private sealed class ByReference : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
        }

        private static readonly HashSet<string> SchemaDone = new HashSet<string>();

        private readonly string _connectionString;
        private readonly string _dataSource;
        private readonly List<Type> _entityTypes = new List<Type>();
        private readonly List<Tracked> _order = new List<Tracked>();
        private readonly Dictionary<object, Tracked> _entries = new Dictionary<object, Tracked>(new ByReference());
        private readonly Dictionary<Type, Dictionary<long, Tracked>> _identity = new Dictionary<Type, Dictionary<long, Tracked>>();
        private SqliteConnection _connection;
        private readonly Database _database;

        /// <summary>
        /// Takes "name=X" (or just X) for the connection string X of the .config, or an SQLite
        /// connection string, and creates a DbSet for each public settable DbSet property.
        /// </summary>
        protected DbContext(string nameOrConnectionString)
        {
            string name = nameOrConnectionString;
            if (name.StartsWith("name=", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(5).Trim();
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null && name != nameOrConnectionString)
                throw new InvalidOperationException("No connection string named '" + name + "' was found in the application config file.");

            // A value that is neither "name=X" nor a name found in the config is parsed here as an
            // SQLite connection string, and one without a Data Source throws; EF 5 would take a
            // plain name like that as a database name for its default connection factory.
            var builder = new DbConnectionStringBuilder();
            builder.ConnectionString = settings != null ? settings.ConnectionString : nameOrConnectionString;
            object dataSource;
            if (!builder.TryGetValue("Data Source", out dataSource))
                throw new InvalidOperationException("The connection string has no Data Source.");
            _dataSource = ResolvePath(dataSource.ToString());
            builder["Data Source"] = _dataSource;
            _connectionString = builder.ConnectionString;

            foreach (PropertyInfo p in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Type t = p.PropertyType;
                if (!p.CanWrite || !t.IsGenericType || t.GetGenericTypeDefinition() != typeof(DbSet<>))
                    continue;
                _entityTypes.Add(t.GetGenericArguments()[0]);
                p.SetValue(this, Activator.CreateInstance(t, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { this }, null), null);
            }
            _database = new Database(this);
        }

        public Database Database
        {
            get { return _database; }
        }

        public DbEntityEntry Entry(object entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            return new DbEntityEntry(this, entity);
        }

        public DbEntityEntry<TEntity> Entry<TEntity>(TEntity entity) where TEntity : class
        {
            if (entity == null) throw new ArgumentNullException("entity");
            return new DbEntityEntry<TEntity>(this, entity);
        }

        /// <summary>
        /// Writes every Added, Modified and Deleted entity (and every Unchanged one whose values
        /// changed since it was read) in one transaction; returns the number of rows written.
        /// </summary>
        public int SaveChanges()
        {
            foreach (Tracked t in _order)
                if (t.State == EntityState.Unchanged && t.Map.Differs(t.Entity, t.Snapshot))
                    t.State = EntityState.Modified;

            var work = _order.Where(t => t.State == EntityState.Added || t.State == EntityState.Modified || t.State == EntityState.Deleted).ToList();
            if (work.Count == 0) return 0;

            var newKeys = new Dictionary<Tracked, long>();
            SqliteConnection connection = Connection;
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                // The commands run in the order the entities were first tracked, with no sorting
                // by foreign-key dependencies as EF 5 does, so a child added before its parent is
                // inserted first.
                foreach (Tracked t in work)
                {
                    EntityMap map = t.Map;
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.Transaction = transaction;
                        if (t.State == EntityState.Added)
                        {
                            command.CommandText = map.Columns.Length == 0
                                ? "INSERT INTO [" + map.Table + "] DEFAULT VALUES"
                                : "INSERT INTO [" + map.Table + "] (" + string.Join(", ", map.Columns.Select(p => "[" + p.Name + "]"))
                                  + ") VALUES (" + string.Join(", ", map.Columns.Select((p, i) => "@p" + i)) + ")";
                            AddColumnValues(command, map, t.Entity);
                            command.ExecuteNonQuery();
                            command.CommandText = "SELECT last_insert_rowid()";
                            command.Parameters.Clear();
                            newKeys[t] = Convert.ToInt64(command.ExecuteScalar());
                        }
                        else if (t.State == EntityState.Modified)
                        {
                            if (map.Columns.Length == 0) continue;
                            // Every mapped column is written, even when only one value changed; EF
                            // 5 updates only the properties it found changed for an entity it was
                            // tracking as Unchanged.
                            command.CommandText = "UPDATE [" + map.Table + "] SET " + string.Join(", ", map.Columns.Select((p, i) => "[" + p.Name + "] = @p" + i))
                                  + " WHERE [" + map.Key.Name + "] = @id";
                            AddColumnValues(command, map, t.Entity);
                            command.Parameters.Add(new SqliteParameter("@id", map.GetKey(t.Entity)));
                            command.ExecuteNonQuery();
                        }
                        else
                        {
                            command.CommandText = "DELETE FROM [" + map.Table + "] WHERE [" + map.Key.Name + "] = @id";
                            command.Parameters.Add(new SqliteParameter("@id", map.GetKey(t.Entity)));
                            command.ExecuteNonQuery();
                        }
                    }
                }
                transaction.Commit();
            }

            foreach (Tracked t in work)
            {
                if (t.State == EntityState.Deleted)
                {
                    Detach(t);
                    continue;
                }
                if (t.State == EntityState.Added)
                {
                    t.Map.SetKey(t.Entity, newKeys[t]);
                    IdentityOf(t.Entity.GetType())[newKeys[t]] = t;
                }
                t.State = EntityState.Unchanged;
                t.Snapshot = t.Map.Snapshot(t.Entity);
            }
            _order.RemoveAll(t => t.State == EntityState.Detached);
            return work.Count;
        }

        public void Dispose()
        {
            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }

        /// <summary>The open connection of this context; on first use per file, creates missing tables and columns.</summary>
        internal SqliteConnection Connection
        {
            get
            {
                if (_connection == null)
                {
                    bool fileExisted = File.Exists(_dataSource);
                    var connection = new SqliteConnection(_connectionString);
                    connection.Open();
                    EnsureSchema(connection, fileExisted);
                    _connection = connection;
                }
                return _connection;
            }
        }

        internal static void AddParameters(SqliteCommand command, object[] values)
        {
            for (int i = 0; i < values.Length; i++)
                command.Parameters.Add(values[i] as SqliteParameter ?? new SqliteParameter("@p" + i, values[i] ?? DBNull.Value));
        }

        /// <summary>
        /// Reads all rows of the table of T, or the row with the given ID; rows already tracked give
        /// the tracked instance, others are tracked as Unchanged.
        /// </summary>
        internal List<T> Load<T>(long? key) where T : class
        {
            EntityMap map = EntityMap.Get(typeof(T));
            map.CheckKey();
            Dictionary<long, Tracked> identity = IdentityOf(typeof(T));
            var result = new List<T>();
            using (SqliteCommand command = Connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM [" + map.Table + "]";
                if (key.HasValue)
                {
                    command.CommandText += " WHERE [" + map.Key.Name + "] = @id";
                    command.Parameters.Add(new SqliteParameter("@id", key.Value));
                }
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    int keyColumn = reader.GetOrdinal(map.Key.Name);
                    while (reader.Read())
                    {
                        long id = Convert.ToInt64(reader.GetValue(keyColumn));
                        Tracked t;
                        if (!identity.TryGetValue(id, out t))
                        {
                            t = Track(map.Materialize(typeof(T), reader), EntityState.Unchanged);
                            identity[id] = t;
                        }
                        result.Add((T)t.Entity);
                    }
                }
            }
            return result;
        }

        internal T FindTracked<T>(long key) where T : class
        {
            Tracked t;
            return IdentityOf(typeof(T)).TryGetValue(key, out t) ? (T)t.Entity : null;
        }

        internal EntityState GetState(object entity)
        {
            Tracked t;
            return _entries.TryGetValue(entity, out t) ? t.State : EntityState.Detached;
        }

        /// <summary>Attaches, re-marks or detaches an entity, as setting DbEntityEntry.State does.</summary>
        internal void SetState(object entity, EntityState state)
        {
            Tracked t;
            if (!_entries.TryGetValue(entity, out t))
            {
                if (state == EntityState.Detached) return;
                t = Track(entity, state);
                if (state != EntityState.Added)
                    AddToIdentity(t);
                return;
            }
            if (state == EntityState.Detached || (state == EntityState.Deleted && t.State == EntityState.Added))
            {
                Detach(t);
                _order.Remove(t);
                return;
            }
            if (state == EntityState.Added && t.State != EntityState.Added)
                IdentityOf(entity.GetType()).Remove(t.Map.GetKey(entity));
            else if (state != EntityState.Added && t.State == EntityState.Added)
                AddToIdentity(t);
            t.State = state;
            if (state == EntityState.Unchanged)
                t.Snapshot = t.Map.Snapshot(entity);
        }

        private Tracked Track(object entity, EntityState state)
        {
            EntityMap map = EntityMap.Get(entity.GetType());
            map.CheckKey();
            var t = new Tracked { Entity = entity, Map = map, State = state, Snapshot = map.Snapshot(entity) };
            _entries.Add(entity, t);
            _order.Add(t);
            return t;
        }

        private void AddToIdentity(Tracked t)
        {
            Dictionary<long, Tracked> identity = IdentityOf(t.Entity.GetType());
            long key = t.Map.GetKey(t.Entity);
            Tracked other;
            if (identity.TryGetValue(key, out other) && other != t)
            {
                _entries.Remove(t.Entity);
                _order.Remove(t);
                throw new InvalidOperationException("An object with the same key already exists in the ObjectStateManager.");
            }
            identity[key] = t;
        }

        private void Detach(Tracked t)
        {
            _entries.Remove(t.Entity);
            Dictionary<long, Tracked> identity = IdentityOf(t.Entity.GetType());
            Tracked other;
            if (t.State != EntityState.Added && identity.TryGetValue(t.Map.GetKey(t.Entity), out other) && other == t)
                identity.Remove(t.Map.GetKey(t.Entity));
            t.State = EntityState.Detached;
        }

        private Dictionary<long, Tracked> IdentityOf(Type type)
        {
            Dictionary<long, Tracked> identity;
            if (!_identity.TryGetValue(type, out identity))
                _identity[type] = identity = new Dictionary<long, Tracked>();
            return identity;
        }

        private static void AddColumnValues(SqliteCommand command, EntityMap map, object entity)
        {
            for (int i = 0; i < map.Columns.Length; i++)
                command.Parameters.Add(new SqliteParameter("@p" + i, map.Columns[i].GetValue(entity, null) ?? DBNull.Value));
        }

        /// <summary>
        /// Creates the table of each entity type if missing, and adds missing columns; done once per
        /// file and context type, and again if the file has been deleted since.
        /// </summary>
        private void EnsureSchema(SqliteConnection connection, bool fileExisted)
        {
            string key = _dataSource + "|" + GetType().FullName;
            lock (SchemaDone)
            {
                if (fileExisted && SchemaDone.Contains(key)) return;
                foreach (Type type in _entityTypes)
                {
                    EntityMap map = EntityMap.Get(type);
                    map.CheckKey();
                    // EF 5 only creates a missing database, and it never adds columns to an
                    // existing table without migrations. Here each table is created if missing,
                    // and the loop below adds any mapped column the table lacks with ALTER TABLE.
                    // Columns already in the table are never dropped or retyped.
                    var columns = new List<string> { "[" + map.Key.Name + "] INTEGER PRIMARY KEY AUTOINCREMENT" };
                    columns.AddRange(map.Columns.Select(p => "[" + p.Name + "] " + EntityMap.SqlType(p.PropertyType)));
                    Execute(connection, "CREATE TABLE IF NOT EXISTS [" + map.Table + "] (" + string.Join(", ", columns) + ")");

                    var existing = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = "PRAGMA table_info([" + map.Table + "])";
                        using (SqliteDataReader reader = command.ExecuteReader())
                            while (reader.Read())
                                existing.Add(reader["name"].ToString());
                    }
                    foreach (PropertyInfo p in map.Columns.Where(p => !existing.Contains(p.Name)))
                        Execute(connection, "ALTER TABLE [" + map.Table + "] ADD COLUMN [" + p.Name + "] " + EntityMap.SqlType(p.PropertyType));
                }
                SchemaDone.Add(key);
            }
        }

        private static void Execute(SqliteConnection connection, string sql)
        {
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Expands |DataDirectory| and makes a relative path relative to the program's folder.</summary>
        private static string ResolvePath(string path)
        {
            if (path == ":memory:") return path;
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            const string token = "|DataDirectory|";
            if (path.StartsWith(token, StringComparison.OrdinalIgnoreCase))
            {
                string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? baseDir;
                path = Path.Combine(dir, path.Substring(token.Length).TrimStart(Path.DirectorySeparatorChar));
            }
            return Path.IsPathRooted(path) ? path : Path.Combine(baseDir, path);
        }
    }
}
