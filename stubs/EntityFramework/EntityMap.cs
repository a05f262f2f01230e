// Stand-in for Entity Framework 5 (EF 5 is not served and EF 6 has no SQLite provider usable here; see README).
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace System.Data.Entity
{
    /// <summary>
    /// How a class maps to a table: table = class name, column = public read/write property of a
    /// simple type, key = the property named ID.
    /// </summary>
    internal sealed class EntityMap
    {
        private static readonly Dictionary<Type, EntityMap> Maps = new Dictionary<Type, EntityMap>();

        public readonly string Table;
        public readonly PropertyInfo Key;          // null if the class has no ID property
        public readonly PropertyInfo[] Columns;    // every mapped property but the key
        public readonly PropertyInfo[] All;        // the key (if any) and the columns
        private readonly Dictionary<string, PropertyInfo> _byName;

        private EntityMap(Type type)
        {
            Table = type.Name;
            var columns = new List<PropertyInfo>();
            _byName = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0 || SqlType(p.PropertyType) == null)
                    continue;
                _byName[p.Name] = p;
                if (Key == null && string.Equals(p.Name, "ID", StringComparison.OrdinalIgnoreCase))
                    Key = p;
                else
                    columns.Add(p);
            }
            Columns = columns.ToArray();
            var all = new List<PropertyInfo>();
            if (Key != null) all.Add(Key);
            all.AddRange(columns);
            All = all.ToArray();
        }

        public static EntityMap Get(Type type)
        {
            lock (Maps)
            {
                EntityMap map;
                if (!Maps.TryGetValue(type, out map))
                    Maps[type] = map = new EntityMap(type);
                return map;
            }
        }

        /// <summary>The SQLite column type for a property type, or null if the type is not mapped.</summary>
        public static string SqlType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte) || type == typeof(bool))
                return "INTEGER";
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
                return "REAL";
            if (type == typeof(string) || type == typeof(DateTime))
                return "TEXT";
            return null;
        }

        public void CheckKey()
        {
            if (Key == null)
                throw new InvalidOperationException("Entity type " + Table + " has no ID property.");
        }

        public long GetKey(object entity)
        {
            return Convert.ToInt64(Key.GetValue(entity, null), CultureInfo.InvariantCulture);
        }

        public void SetKey(object entity, long id)
        {
            Key.SetValue(entity, ToType(id, Key.PropertyType), null);
        }

        public object[] Snapshot(object entity)
        {
            var values = new object[All.Length];
            for (int i = 0; i < All.Length; i++)
                values[i] = All[i].GetValue(entity, null);
            return values;
        }

        public bool Differs(object entity, object[] snapshot)
        {
            for (int i = 0; i < All.Length; i++)
                if (!Equals(All[i].GetValue(entity, null), snapshot[i]))
                    return true;
            return false;
        }

        /// <summary>Creates an object of the given type and fills its properties from the columns of the same name.</summary>
        public object Materialize(Type type, IDataRecord record)
        {
            object entity = Activator.CreateInstance(type, true);
            for (int i = 0; i < record.FieldCount; i++)
            {
                PropertyInfo p;
                if (_byName.TryGetValue(record.GetName(i), out p))
                    p.SetValue(entity, ToType(record.GetValue(i), p.PropertyType), null);
            }
            return entity;
        }

        /// <summary>Converts a value read from SQLite to the given type; NULL gives the type's default.</summary>
        public static object ToType(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
                return target.IsValueType && target == type ? Activator.CreateInstance(type) : null;
            if (target.IsInstanceOfType(value))
                return value;
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
