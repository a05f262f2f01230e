// Stand-in for Entity Framework 5 (EF 5 is not served and EF 6 has no SQLite provider usable here; see README).
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.Entity
{
    /// <summary>Raw SQL access to the database of a context.</summary>
    public class Database
    {
        private readonly DbContext _context;

        internal Database(DbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Runs the SQL text as given, {0}, {1}... becoming parameters bound to the arguments, and
        /// fills T from the columns of the same name (or from the first column, if T is a simple
        /// type). The results are not tracked.
        /// </summary>
        public IEnumerable<TElement> SqlQuery<TElement>(string sql, params object[] parameters)
        {
            if (parameters == null) parameters = new object[0];
            Type type = typeof(TElement);
            bool simple = EntityMap.SqlType(type) != null;
            EntityMap map = simple ? null : EntityMap.Get(type);
            var result = new List<TElement>();
            using (SqliteCommand command = _context.Connection.CreateCommand())
            {
                command.CommandText = parameters.Length == 0 ? sql : Regex.Replace(sql, @"\{(\d+)\}", "@p$1");
                DbContext.AddParameters(command, parameters);
                using (SqliteDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        result.Add((TElement)(simple ? EntityMap.ToType(reader.GetValue(0), type) : map.Materialize(type, reader)));
            }
            return result;
        }
    }
}
