using System;
using Microsoft.EntityFrameworkCore;
using Peltafen.Compliance.RoModule.Operational;
using Peltafen.Compliance.RoModule.Parametrization;
using Peltafen.Compliance.RoModule.Universal;

namespace Peltafen.Compliance.RoModule
{
    /// <summary>
    /// The RO entities in EF Core; User, OrganizationUnit and Descriptive come in through their
    /// navigations.
    /// </summary>
    public class RoDbContext : DbContext
    {
        public RoDbContext(DbContextOptions<RoDbContext> options)
            : base(options)
        {
        }

        public DbSet<RoRiskMap> RoRiskMaps { get; set; }

        public DbSet<RoRiskMapNodeTypification> RoRiskMapNodeTypifications { get; set; }

        public DbSet<RoControl> RoControls { get; set; }

        public DbSet<RoRelationControlRisk> RoRelationControlRisks { get; set; }

        public DbSet<RoRiskMapEvaluation> RoRiskMapEvaluations { get; set; }

        public DbSet<RoRiskMapEvaluationSystemLog> RoRiskMapEvaluationSystemLogs { get; set; }

        public DbSet<RoControlEjecucion> RoControlEjecuciones { get; set; }

        public DbSet<RoControlEjecucionSystemLog> RoControlEjecucionSystemLogs { get; set; }

        public DbSet<RoPlanDeAccion> RoPlanesDeAccion { get; set; }

        public DbSet<RoPlanDeAccionSystemLog> RoPlanDeAccionSystemLogs { get; set; }

        public DbSet<RoClobData> RoClobData { get; set; }

        protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        {
            // Enum members are stored by name, as the nvarchar/varchar column types say.
            configurationBuilder.Properties<Enum>().HaveConversion<string>();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // RoRiskMap has two navigations to RoRiskMapEvaluation; RiskNode is neither's inverse.
            modelBuilder.Entity<RoRiskMapEvaluation>()
                .HasOne(e => e.RiskNode)
                .WithMany()
                .HasForeignKey(e => e.RiskNodeId);
        }
    }
}
