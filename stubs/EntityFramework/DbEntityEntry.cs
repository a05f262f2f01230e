// Stand-in for Entity Framework 5 (EF 5 is not served and EF 6 has no SQLite provider usable here; see README).
namespace System.Data.Entity.Infrastructure
{
    /// <summary>Gives the state of one entity in a context; setting it attaches, marks or detaches the entity.</summary>
    public class DbEntityEntry
    {
        private readonly DbContext _context;
        private readonly object _entity;

        internal DbEntityEntry(DbContext context, object entity)
        {
            _context = context;
            _entity = entity;
        }

        public EntityState State
        {
            get { return _context.GetState(_entity); }
            set { _context.SetState(_entity, value); }
        }
    }

    /// <summary>The typed form of DbEntityEntry.</summary>
    public class DbEntityEntry<TEntity> : DbEntityEntry where TEntity : class
    {
        internal DbEntityEntry(DbContext context, TEntity entity) : base(context, entity)
        {
        }
    }
}
