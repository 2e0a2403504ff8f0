/*
 * Entity Framework context for every table the manager API reads and writes: administrators and
 * their refresh tokens, the audit log, client banks and branches, client users with their modules
 * and permissions, and the state, town and township lookups. Apart from the RefreshToken-to-Manger
 * relationship, keys and relations come from EF Core conventions.
 */
using Log;
using Microsoft.EntityFrameworkCore;
using Model.ClientSection;
using Model.ClientUserSection;
using Model.MangerSection;
using Model.TuningSection;

namespace Core
{
    public class MangerDbContext : DbContext
    {
        public MangerDbContext(DbContextOptions<MangerDbContext> options) : base(options)
        {
        }

        public DbSet<Manger> Mangers { get; set; }
        public DbSet<RefreshToken> RefreshTokens { get; set; }
        public DbSet<APIGatewayAuditlog> APIGatewayAuditlogs { get; set; }
        public DbSet<ClientBank> ClientBanks { get; set; }
        public DbSet<ClientBranch> ClientBranches { get; set; }
        public DbSet<ClientUser> ClientUsers { get; set; }
        public DbSet<ClientUserModule> ClientUserModules { get; set; }
        public DbSet<ClientUserPermission> ClientUserPermissions { get; set; }
        public DbSet<State> States { get; set; }
        public DbSet<Town> Towns { get; set; }
        public DbSet<Township> Townships { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Deleting an administrator leaves its refresh tokens without a Manger.
            modelBuilder.Entity<RefreshToken>().HasOne(r => r.Manger).WithMany().OnDelete(DeleteBehavior.SetNull);
        }
    }
}
