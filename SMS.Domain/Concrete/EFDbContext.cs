using System.Data.Entity;
using SMS.Domain.Entities;

namespace SMS.Domain.Concrete
{
    /// <summary>
    /// Opens the connection string named after the class, "EFDbContext".
    /// </summary>
    public class EFDbContext : DbContext
    {
        public DbSet<Ong> Onges { get; set; }
        public DbSet<OngDelegacion> OngDelegaciones { get; set; }
        public DbSet<UserOng> UsersOng { get; set; }
        public DbSet<Reto> Retos { get; set; }
    }
}
