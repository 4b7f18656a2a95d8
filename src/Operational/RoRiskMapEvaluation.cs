/*
 * Maps one evaluation of a risk map node in the RO schema's RiskMapEvaluation table, with a string
 * key and no ABP auditing. It records assignment and scheduling, the evaluator's ratings, the
 * mitigation strategy and its details, and links to action plans and to other evaluations by Id.
 * Long texts live in RoClobData rows referenced through the properties ending in Id. Log rows join
 * to an evaluation through their EvaluationId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Abp.Domain.Entities;
using Abp.Organizations;
using Peltafen.Compliance.Authorization.Users;
using Peltafen.Compliance.RoModule.Parametrization;
using Peltafen.Compliance.RoModule.Universal;

namespace Peltafen.Compliance.RoModule.Operational
{
    [Table("RiskMapEvaluation", Schema = "RO")]
    public class RoRiskMapEvaluation : Entity<string>
    {
        [Required]
        public int TenantId { get; set; }

        [Required]
        [MaxLength(50)]
        public string RiskNodeId { get; set; }

        /// <summary>
        /// These are plain string Ids of other evaluations, both optional, with no navigation
        /// property declared in this class.
        /// </summary>
        [MaxLength(50)]
        public string PrevEvaluationId { get; set; }

        [MaxLength(50)]
        public string NextEvaluationId { get; set; }

        /// <summary>
        /// Entity&lt;string&gt; supplies no creation auditing, so the caller must fill in this
        /// value and CreatedByUserId.
        /// </summary>
        [Required]
        public DateTime CreatedOnUtc { get; set; }

        [Required]
        public long CreatedByUserId { get; set; }

        public long? AsignadoOUId { get; set; }

        public long? AsignadoUserId { get; set; }

        [MaxLength(50)]
        public string NotaPlanificacionId { get; set; }

        public DateTime? FechaInicioProgramada { get; set; }

        public DateTime? FechaFinalProgramada { get; set; }

        public DateTime? FechaEvaluacionUtc { get; set; }

        public long? EvaluadorUserId { get; set; }

        [MaxLength(50)]
        public string ComentarioEvaluacionId { get; set; }

        /// <summary>
        /// The ratings are nullable, so a row can exist before any of them is entered.
        /// </summary>
        public int? Impacto { get; set; }

        public int? Probabilidad { get; set; }

        public int? RiesgoInherente { get; set; }

        public int? AjusteRiesgoResidual { get; set; }

        /// <summary>
        /// The residual value is a decimal, while the inherent risk and its adjustment are ints.
        /// </summary>
        public decimal? RiesgoResidual { get; set; }

        [MaxLength(50)]
        public string DetalleMitigacionId { get; set; }

        [MaxLength(50)]
        public string DetalleControlesId { get; set; }

        public bool? RiesgoPorNoSegregacion { get; set; }

        public string DetalleRiesgoPorNoSegregacionId { get; set; }

        /// <summary>
        /// This enum is not nullable, so every row holds a strategy value; its column is declared
        /// nvarchar(16).
        /// </summary>
        [Column(TypeName = "nvarchar(16)")]
        public RoRiskMitigationStrategy EstrategiaDeMitigacion { get; set; }

        public DateTime? FechaEstimadaDeMitigacion { get; set; }

        [MaxLength(50)]
        public string WorkflowInstanceId { get; set; }

        /// <summary>
        /// Action plan Ids are kept as varchar(50) strings, the same column type as
        /// RoPlanDeAccionSystemLog.PlanDeAccionId; this class declares no navigation to
        /// RoPlanDeAccion.
        /// </summary>
        [MaxLength(50)]
        [Column(TypeName = "varchar(50)")]
        public string OutPlanDeAccionId { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "varchar(50)")]
        public string InPlanDeAccionId { get; set; }

        [MaxLength(50)]
        public string CreatePlanDeAccionDataId { get; set; }

        #region Navigation Properties

        /// <summary>
        /// RiskNode pairs with RiskNodeId, and each user, organization unit and RoClobData
        /// navigation pairs with the Id property of the same name, such as NotaPlanificacion with
        /// NotaPlanificacionId.
        /// </summary>
        public RoRiskMap RiskNode { get; set; }

        public User CreatedByUser { get; set; }

        public OrganizationUnit AsignadoOU { get; set; }

        public User AsignadoUser { get; set; }

        public User EvaluadorUser { get; set; }

        public RoClobData NotaPlanificacion { get; set; }

        public RoClobData ComentarioEvaluacion { get; set; }

        public RoClobData DetalleMitigacion { get; set; }

        public RoClobData DetalleControles { get; set; }

        public RoClobData DetalleRiesgoPorNoSegregacion { get; set; }

        /// <summary>
        /// Names RoRiskMapEvaluationSystemLog.EvaluationId as the foreign key back to this
        /// evaluation's Id.
        /// </summary>
        [ForeignKey(nameof(RoRiskMapEvaluationSystemLog.EvaluationId))]
        public ICollection<RoRiskMapEvaluationSystemLog> SystemLogs { get; set; }


        #endregion
    }
}
