// Stand-in for Entity Framework 5 (EF 5 is not served and EF 6 has no SQLite provider usable here; see README).
namespace System.Data
{
    /// <summary>The state of an entity tracked by a DbContext.</summary>
    public enum EntityState
    {
        Detached = 1,
        Unchanged = 2,
        Added = 4,
        Deleted = 8,
        Modified = 16
    }
}
