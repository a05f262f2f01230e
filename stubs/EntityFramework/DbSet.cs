// Stand-in for Entity Framework 5 (EF 5 is not served and EF 6 has no SQLite provider usable here; see README).
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace System.Data.Entity
{
    /// <summary>
    /// The entities of one table. Enumerating reads all rows first (no reader stays open) and gives
    /// the context's tracked instance for each ID; rows added but not yet saved are not included.
    /// </summary>
    public class DbSet<TEntity> : IEnumerable<TEntity> where TEntity : class
    {
        private readonly DbContext _context;

        internal DbSet(DbContext context)
        {
            _context = context;
        }

        public TEntity Add(TEntity entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            _context.SetState(entity, EntityState.Added);
            return entity;
        }

        /// <summary>Marks a tracked entity Deleted (an Added one is just detached).</summary>
        public TEntity Remove(TEntity entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            if (_context.GetState(entity) == EntityState.Detached)
                throw new InvalidOperationException("The object cannot be deleted because it was not found in the ObjectStateManager.");
            _context.SetState(entity, EntityState.Deleted);
            return entity;
        }

        /// <summary>The entity with the given ID: the tracked one if any, else read from the table; null if none.</summary>
        public TEntity Find(params object[] keyValues)
        {
            if (keyValues == null || keyValues.Length != 1)
                throw new ArgumentException("Find takes exactly one key value, the ID.");
            if (keyValues[0] == null) return null;
            long key = Convert.ToInt64(keyValues[0], CultureInfo.InvariantCulture);
            TEntity entity = _context.FindTracked<TEntity>(key);
            if (entity != null) return entity;
            List<TEntity> rows = _context.Load<TEntity>(key);
            return rows.Count > 0 ? rows[0] : null;
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return _context.Load<TEntity>(null).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
