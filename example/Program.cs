/*
 * Boots ABP only to list its modules, then runs the data part on one open in-memory SQLite
 * connection: one context creates the schema and saves a linked graph, and a second context reads
 * it back. The connection must stay open between the two contexts, since an in-memory SQLite
 * database disappears when its last connection closes. The reads load every printed navigation
 * with Include, because the fresh context tracks nothing from the save.
 */
using System;
using System.Linq;
using Abp;
using Abp.Collections.Extensions;
using Abp.Modules;
using Abp.Organizations;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Peltafen.Compliance.Authorization.Users;
using Peltafen.Compliance.Commons;
using Peltafen.Compliance.RoModule;
using Peltafen.Compliance.RoModule.Operational;
using Peltafen.Compliance.RoModule.Parametrization;
using Peltafen.Compliance.RoModule.Universal;

// Does the host's part: starts ABP with RoCoreModule and prints the modules in load order, then
// stores a small risk map on in-memory SQLite (standing in for SQL Server) and reads it back.
using (var bootstrapper = AbpBootstrapper.Create<RoCoreModule>())
{
    // Module discovery and startup happen here; the module manager's list is only complete after
    // this call.
    bootstrapper.Initialize();

    // Each module is placed after the modules it depends on, so RoCoreModule prints last.
    var modules = bootstrapper.IocManager.Resolve<IAbpModuleManager>().Modules
        .ToList().SortByDependencies(module => module.Dependencies);
    foreach (var module in modules)
    {
        Console.WriteLine(module.Type.FullName);
    }
}

const int tenantId = 1;
// The database lives only while this connection is open; using var keeps it open until the program
// ends.
using var connection = new SqliteConnection("Data Source=:memory:");
connection.Open();
var options = new DbContextOptionsBuilder<RoDbContext>().UseSqlite(connection).Options;

using (var db = new RoDbContext(options))
{
    // Creates the tables from the model, enum columns included, on the empty database.
    db.Database.EnsureCreated();

    var user = new User();
    var unit = new OrganizationUnit();
    var description = new Descriptive();
    // The map node is its own parent and root; its children point at it through both ids.
    var root = new RoRiskMap { Id = "map", ParentId = "map", RootId = "map", TenantId = tenantId, Name = "Mapa de riesgos", Kind = RoRiskMapNodeKind.Mapa };
    var risk = new RoRiskMap { Id = "risk", ParentId = root.Id, RootId = root.Id, TenantId = tenantId, Name = "Fraude interno", Kind = RoRiskMapNodeKind.Riesgo };
    risk.Typifications = [new RoRiskMapNodeTypification { TenantId = tenantId, Kind = "Basilea", Description = description }];
    var control = new RoControl { Id = "control", TenantId = tenantId, Name = "Conciliación diaria", ResponsibleOU = unit };
    control.RelatedRisks = [new RoRelationControlRisk { TenantId = tenantId, RiskId = risk.Id }];
    var execution = new RoControlEjecucion { Id = "run", TenantId = tenantId, Control = control, CreatedOnUtc = DateTime.UtcNow, CreatedByUser = user, Efectividad = RoEfectividad.NoEfectivo };
    execution.SystemLogs = [new RoControlEjecucionSystemLog { TenantId = tenantId, LogData = "Ejecución reportada", CreatorUser = user }];
    // CreateNew gives the note its own fresh key.
    var note = RoClobData.CreateNew(tenantId, "Revisar con auditoría");
    // RiesgoInherente is set by hand to 12, matching Impacto 4 times Probabilidad 3; nothing here
    // computes it.
    var evaluation = new RoRiskMapEvaluation { Id = "eval", TenantId = tenantId, RiskNode = risk, CreatedOnUtc = DateTime.UtcNow, CreatedByUser = user, NotaPlanificacion = note, Impacto = 4, Probabilidad = 3, RiesgoInherente = 12, RiesgoResidual = 7.5m, EstrategiaDeMitigacion = RoRiskMitigationStrategy.Mitigar };
    // The plan names its source by TargetType and InputEntityId, the execution's plain id.
    var plan = new RoPlanDeAccion { Id = "plan", TenantId = tenantId, TargetType = RoPlanDeAccionTargetType.ControlEjecucion, InputEntityId = execution.Id, Title = "Corregir conciliación", ResponsibleOU = unit, CurrentStep = 1 };
    plan.SystemLogs = [new RoPlanDeAccionSystemLog { TenantId = tenantId, LogData = "Plan creado", CreatorUser = user }];
    execution.OutPlanDeAccionId = plan.Id;
    // Objects reachable through navigations, such as the user, unit, logs and note, are inserted
    // along with these.
    db.AddRange(root, risk, control, execution, evaluation, plan);
    db.SaveChanges();

    // The node and its evaluation point at each other, so the node's link is saved second.
    risk.RiskEvaluation = evaluation;
    db.SaveChanges();
}

using (var db = new RoDbContext(options))
{
    // ThenInclude reaches the note through the evaluation; without the includes these navigations
    // stay null and the lines below throw.
    var risk = db.RoRiskMaps.Include(n => n.Typifications).Include(n => n.RiskEvaluation).ThenInclude(e => e.NotaPlanificacion).Single(n => n.Id == "risk");
    Console.WriteLine($"Node {risk.Name} ({risk.Kind}, {risk.State}, {risk.EvaluationState}) under {risk.ParentId}, {risk.Typifications.Count} typification(s)");
    Console.WriteLine($"Evaluation {risk.RiskEvaluation.Id}: residual {risk.RiskEvaluation.RiesgoResidual}, {risk.RiskEvaluation.EstrategiaDeMitigacion}, note \"{risk.RiskEvaluation.NotaPlanificacion.Data}\"");

    // Single fits because exactly one control was saved.
    var control = db.RoControls.Include(c => c.RelatedRisks).Single();
    Console.WriteLine($"Control {control.Name} ({control.EjecucionState}) linked to {string.Join(", ", control.RelatedRisks.Select(r => r.RiskId))}");

    var execution = db.RoControlEjecuciones.Include(e => e.SystemLogs).Single();
    Console.WriteLine($"Execution {execution.Id}: {execution.Efectividad}, log \"{execution.SystemLogs.Single().LogData}\"");

    var plan = db.RoPlanesDeAccion.Include(p => p.SystemLogs).Single();
    Console.WriteLine($"Plan {plan.Title} raised by {plan.TargetType} {plan.InputEntityId} ({plan.Efectividad}), log \"{plan.SystemLogs.Single().LogData}\"");
}
