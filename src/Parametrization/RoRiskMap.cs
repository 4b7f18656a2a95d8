/*
 * Entity rows for one node of a risk map. Each node stores a required parent id and an optional
 * root id, a kind, a state and an evaluation state. It also holds the evaluation figures: impact,
 * probability, inherent risk, adjustment and residual risk, plus tendencies and a mitigation
 * strategy. Typification rows attach to a node through its RiskNodeId. Two optional ids point at
 * evaluation records, one for the node itself and one for its worst-rated child.
 */
using System;
using Abp.Domain.Entities.Auditing;
using Abp.Organizations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Peltafen.Compliance.RoModule.Operational;

namespace Peltafen.Compliance.RoModule.Parametrization
{
    [Table("RiskMap", Schema = "RO")]
    public class RoRiskMap : FullAuditedEntity<string>
    {
        [Required]
        public int TenantId { get; set; }

        /// <summary>
        /// Required, but it has no navigation property, so nothing in this class checks that it
        /// names another node.
        /// </summary>
        [Required, MaxLength(50)]
        public string ParentId { get; set; }

        [MaxLength(50)]
        public string RootId { get; set; }

        [Required, Column(TypeName = "nvarchar(16)")]
        public RoRiskMapNodeKind Kind { get; set; }

        [Required, Column(TypeName = "nvarchar(16)")]
        public RoRiskMapNodeState State { get; set; }

        [Required, Column(TypeName = "nvarchar(16)")]
        public RoRiskEvaluationState EvaluationState { get; set; }

        [Required, MaxLength(2048)]
        public string Name { get; set; }

        public long? ResponsibleOUId { get; set; }

        // Evaluación de riesgos

        public OrganizationUnit ResponsibleOU { get; set; }

        /// <summary>
        /// Filled from RoRiskMapNodeTypification rows whose RiskNodeId equals this node's Id.
        /// </summary>
        [ForeignKey(nameof(RoRiskMapNodeTypification.RiskNodeId))]
        public ICollection<RoRiskMapNodeTypification> Typifications { get; set; }

        public string Notes { get; set; }

        /// <summary>
        /// When this is true, DisableEvaluationReason can hold the explanation; the reason itself
        /// is not required.
        /// </summary>
        [Required]
        public bool DisableEvaluation { get; set; }

        public string DisableEvaluationReason { get; set; }

        /// <summary>
        /// These figures are nullable, so a node that has not been evaluated leaves them null
        /// instead of zero.
        /// </summary>
        public int? Impacto { get; set; }

        public int? Probabilidad { get; set; }

        public int? RiesgoInherente { get; set; }

        public int? AjusteRiesgoResidual { get; set; }

        /// <summary>
        /// Unlike the integer figures above, the residual value is decimal, so it can hold
        /// fractions.
        /// </summary>
        public decimal? RiesgoResidual { get; set; }

        public bool? RiesgoPorNoSegregacion { get; set; }

        [Column(TypeName = "nvarchar(16)")]
        public RoRiskMitigationStrategy? EstrategiaDeMitigacion { get; set; }

        public DateTime? FechaEstimadaDeMitigacion { get; set; }

        [Column(TypeName = "nvarchar(8)")]
        public RoRiskMapNodeTendency? TendenciaRiesgoInherente { get; set; }

        [Column(TypeName = "nvarchar(8)")]
        public RoRiskMapNodeTendency? TendenciaRiesgoResidual { get; set; }

        [MaxLength(50)]
        public string WorkflowDefinitionId { get; set; }

        [MaxLength(50)]
        public string RiskEvaluationId { get; set; }

        /// <summary>
        /// EF Core pairs this navigation with RiskEvaluationId, and WorstChildEvaluation with
        /// WorstChildEvaluationId, by name, so both can point at RoRiskMapEvaluation rows.
        /// </summary>
        public RoRiskMapEvaluation RiskEvaluation { get; set; }

        [MaxLength(50)]
        public string WorstChildEvaluationId { get; set; }

        public RoRiskMapEvaluation WorstChildEvaluation { get; set; }
    }
}
