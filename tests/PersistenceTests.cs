/*
 * Round-trip tests for RoDbContext's mapping, each fact on its own empty schema. xUnit builds a
 * new class instance per fact, so the constructor opens a fresh in-memory connection and creates
 * the tables, and Dispose closes it, discarding the data. Save writes through a context that is
 * disposed at once, so the later reads come from the database, not from tracked objects. The facts
 * cover the node tree, controls, chained executions and evaluations, action plans, per-tenant name
 * uniqueness, enum storage by name and a required text field.
 */
using System;
using System.Linq;
using Abp.Organizations;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Peltafen.Compliance.Authorization.Users;
using Peltafen.Compliance.Commons;
using Peltafen.Compliance.RoModule.Operational;
using Peltafen.Compliance.RoModule.Parametrization;
using Peltafen.Compliance.RoModule.Universal;
using Xunit;

namespace Peltafen.Compliance.RoModule.Tests
{
    /// <summary>
    /// Each test saves through one RoDbContext and reads back through a fresh one, on an
    /// in-memory SQLite database that stands in for SQL Server.
    /// </summary>
    public sealed class PersistenceTests : IDisposable
    {
        private const int TenantId = 1;
        /// <summary>
        /// One connection per instance; the in-memory database exists only while it stays open.
        /// </summary>
        private readonly SqliteConnection _connection = new SqliteConnection("Data Source=:memory:");
        private readonly DbContextOptions<RoDbContext> _options;

        public PersistenceTests()
        {
            // It is opened before the options and EnsureCreated, so every context built from
            // _options shares this one database.
            _connection.Open();
            _options = new DbContextOptionsBuilder<RoDbContext>().UseSqlite(_connection).Options;
            using var db = NewContext();
            db.Database.EnsureCreated();
        }

        /// <summary>
        /// Closing the connection drops the in-memory database along with everything the fact
        /// saved.
        /// </summary>
        public void Dispose() => _connection.Dispose();

        private RoDbContext NewContext() => new RoDbContext(_options);

        /// <summary>
        /// Every node gets RootId map and its id as Name; only ParentId and Kind vary.
        /// </summary>
        private static RoRiskMap Node(string id, string parentId, RoRiskMapNodeKind kind) =>
            new RoRiskMap { Id = id, ParentId = parentId, RootId = "map", TenantId = TenantId, Name = id, Kind = kind };

        /// <summary>
        /// tenantId defaults to TenantId; the uniqueness fact passes 2 to place a control in
        /// another tenant.
        /// </summary>
        private static RoControl Control(string id, string name, int tenantId = TenantId) =>
            new RoControl { Id = id, Name = name, TenantId = tenantId };

        /// <summary>
        /// Each call uses and disposes its own context, so a failing save surfaces here as
        /// DbUpdateException.
        /// </summary>
        private void Save(params object[] entities)
        {
            using var db = NewContext();
            db.AddRange(entities);
            db.SaveChanges();
        }

        [Fact]
        public void Risk_map_nodes_keep_their_tree_and_typifications()
        {
            var risk = Node("risk", "map", RoRiskMapNodeKind.Riesgo);
            // Both states are set away from Activo and Planificado, so the round trip shows that
            // they are stored.
            risk.State = RoRiskMapNodeState.Inactivo;
            risk.EvaluationState = RoRiskEvaluationState.Evaluado;
            risk.Typifications = [new RoRiskMapNodeTypification { TenantId = TenantId, Kind = "Basilea", Description = new Descriptive() }];
            Save(Node("map", "map", RoRiskMapNodeKind.Mapa), risk);

            using var db = NewContext();
            // The root also has ParentId map, so Id != map leaves only the risk node.
            var read = db.RoRiskMaps.Include(n => n.Typifications).Single(n => n.ParentId == "map" && n.Id != "map");
            Assert.Equal(("risk", "map", RoRiskMapNodeKind.Riesgo, RoRiskMapNodeState.Inactivo, RoRiskEvaluationState.Evaluado),
                (read.Id, read.RootId, read.Kind, read.State, read.EvaluationState));
            Assert.Equal("Basilea", Assert.Single(read.Typifications).Kind);
        }

        [Fact]
        public void Control_starts_planned_and_reads_back_its_linked_risks()
        {
            var control = Control("control", "Conciliación");
            control.RelatedRisks = [new RoRelationControlRisk { TenantId = TenantId, RiskId = "risk" }];
            Save(control);

            using var db = NewContext();
            var read = db.RoControls.Include(c => c.RelatedRisks).Single();
            // Neither field was set, so these are the values a new control reads back with:
            // Planificado and 0.
            Assert.Equal(RoControlEjecucionState.Planificado, read.EjecucionState);
            Assert.Equal(0, read.AssociatedRiskCount);
            Assert.Equal("risk", Assert.Single(read.RelatedRisks).RiskId);
        }

        [Fact]
        public void Control_executions_chain_and_read_back_result_and_logs()
        {
            var user = new User();
            // The first run carries the control itself; the second refers to it only by ControlId,
            // so one control row serves both.
            var first = new RoControlEjecucion { Id = "run1", TenantId = TenantId, Control = Control("control", "Conciliación"), CreatedByUser = user, NextEjecutionId = "run2", Efectividad = RoEfectividad.NoEfectivo };
            // The runs link to each other in both directions by plain ids, not navigations.
            var second = new RoControlEjecucion { Id = "run2", TenantId = TenantId, ControlId = "control", CreatedByUser = user, PrevEjecutionId = "run1" };
            first.SystemLogs = [new RoControlEjecucionSystemLog { TenantId = TenantId, LogData = "Ejecutado" }];
            Save(first, second);

            using var db = NewContext();
            var read = db.RoControlEjecuciones.Include(e => e.SystemLogs).Single(e => e.Id == "run1");
            Assert.Equal(RoEfectividad.NoEfectivo, read.Efectividad);
            Assert.Equal("Ejecutado", Assert.Single(read.SystemLogs).LogData);
            // Follows NextEjecutionId from run1 to run2 and checks that run2 points back.
            Assert.Equal("run1", db.RoControlEjecuciones.Single(e => e.Id == read.NextEjecutionId).PrevEjecutionId);
        }

        [Fact]
        public void Risk_evaluations_chain_and_the_node_points_at_its_own_and_its_worst_childs()
        {
            var user = new User();
            var risk = Node("risk", "map", RoRiskMapNodeKind.Riesgo);
            var first = new RoRiskMapEvaluation { Id = "eval1", TenantId = TenantId, RiskNode = risk, CreatedByUser = user, NextEvaluationId = "eval2", RiesgoResidual = 7.5m, EstrategiaDeMitigacion = RoRiskMitigationStrategy.Transferir };
            var second = new RoRiskMapEvaluation { Id = "eval2", TenantId = TenantId, RiskNode = risk, CreatedByUser = user, PrevEvaluationId = "eval1", NotaPlanificacion = RoClobData.CreateNew(TenantId, "nota") };
            second.SystemLogs = [new RoRiskMapEvaluationSystemLog { TenantId = TenantId, LogData = "Evaluado" }];
            Save(first, second);
            // The node's pointers to its evaluations are set only after the evaluations exist, in
            // a second save.
            using (var db = NewContext())
            {
                var node = db.RoRiskMaps.Single();
                node.RiskEvaluationId = "eval2";
                node.WorstChildEvaluationId = "eval1";
                db.SaveChanges();
            }

            using (var db = NewContext())
            {
                // RiskEvaluation is included twice so that each ThenInclude can load a different
                // navigation of it.
                var node = db.RoRiskMaps.Include(n => n.RiskEvaluation).ThenInclude(e => e.SystemLogs)
                    .Include(n => n.RiskEvaluation).ThenInclude(e => e.NotaPlanificacion)
                    .Include(n => n.WorstChildEvaluation).Single();
                // The node's own evaluation is eval2, whose previous evaluation is eval1 and which
                // holds the note and the log.
                Assert.Equal(("eval1", "nota", "Evaluado"), (node.RiskEvaluation.PrevEvaluationId, node.RiskEvaluation.NotaPlanificacion.Data, Assert.Single(node.RiskEvaluation.SystemLogs).LogData));
                // The worst-child pointer reaches eval1, whose next evaluation is eval2.
                Assert.Equal((7.5m, RoRiskMitigationStrategy.Transferir, "eval2"), (node.WorstChildEvaluation.RiesgoResidual, node.WorstChildEvaluation.EstrategiaDeMitigacion, node.WorstChildEvaluation.NextEvaluationId));
                // RiskNode resolves back through its own key, independent of the node's two
                // pointers.
                Assert.Equal("risk", db.RoRiskMapEvaluations.Include(e => e.RiskNode).Single(e => e.Id == "eval1").RiskNode.Id);
            }
        }

        [Fact]
        public void Action_plan_reads_back_its_origin_texts_and_logs()
        {
            // The two text fields get separate records from CreateNew, each with its own key.
            var plan = new RoPlanDeAccion
            {
                Id = "plan", TenantId = TenantId, TargetType = RoPlanDeAccionTargetType.RiskMapEvaluation, InputEntityId = "eval1",
                Title = "Mitigar", ResponsibleOU = new OrganizationUnit(), CurrentStep = 2, Efectividad = RoPlanDeAccionEfectividad.Efectivo,
                ExecutionComment = RoClobData.CreateNew(TenantId, "hecho"), VerificationOpinion = RoClobData.CreateNew(TenantId, "conforme"),
                SystemLogs = [new RoPlanDeAccionSystemLog { TenantId = TenantId, LogData = "Creado" }]
            };
            Save(plan);

            using var db = NewContext();
            var read = db.RoPlanesDeAccion.Include(p => p.SystemLogs).Include(p => p.ExecutionComment).Include(p => p.VerificationOpinion).Single();
            // CurrentStep is compared as a byte, so the literal is cast for the tuple types to
            // match.
            Assert.Equal((RoPlanDeAccionTargetType.RiskMapEvaluation, "eval1", (byte)2, RoPlanDeAccionEfectividad.Efectivo),
                (read.TargetType, read.InputEntityId, read.CurrentStep, read.Efectividad));
            Assert.Equal(("hecho", "conforme"), (read.ExecutionComment.Data, read.VerificationOpinion.Data));
            Assert.Equal("Creado", Assert.Single(read.SystemLogs).LogData);
        }

        [Fact]
        public void Control_name_is_unique_within_a_tenant_only()
        {
            // The same name saves in tenants 1 and 2 without conflict.
            Save(Control("a", "Conciliación"), Control("b", "Conciliación", tenantId: 2));

            // A second control named Conciliación in tenant 1 is refused by the database on save.
            var duplicate = Assert.Throws<DbUpdateException>(() => Save(Control("c", "Conciliación")));
            // The inner exception carries SQLite's own message, which names the UNIQUE constraint.
            Assert.Contains("UNIQUE", duplicate.InnerException.Message);
        }

        [Fact]
        public void Enum_columns_hold_the_member_name()
        {
            // A minimal plan whose TargetType is the value read back below.
            Save(new RoPlanDeAccion { Id = "plan", TenantId = TenantId, TargetType = RoPlanDeAccionTargetType.ControlEjecucion, InputEntityId = "run", Title = "t", ResponsibleOU = new OrganizationUnit() });

            using var db = NewContext();
            // Raw SQL skips EF's conversion and shows the stored text; a scalar SqlQueryRaw
            // expects the column to be named Value.
            var stored = db.Database.SqlQueryRaw<string>("SELECT TargetType AS Value FROM PlanDeAccion").Single();
            Assert.Equal("ControlEjecucion", stored);
        }

        [Fact]
        public void Required_clob_data_left_null_is_refused()
        {
            // A null Data makes SaveChanges fail, so the record is never written.
            Assert.Throws<DbUpdateException>(() => Save(RoClobData.CreateNew(TenantId, null)));
        }
    }
}
