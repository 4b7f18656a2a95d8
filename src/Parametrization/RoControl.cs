using Abp.Domain.Entities.Auditing;
using Abp.Organizations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Peltafen.Compliance.Commons;

namespace Peltafen.Compliance.RoModule.Parametrization
{
    /// <summary>
    /// Name is unique per tenant only; two tenants may each have a control with the same name.
    /// </summary>
    [Table("Control", Schema = "RO")]
    [Index(nameof(Name), nameof(TenantId), IsUnique = true, Name = "UK_RoControl")]
    public class RoControl : FullAuditedEntity<string>
    {
        /// <summary>
        /// Propiedad que inicialmente estará en cero (0), ésta se usará para reportar la cantidad
        /// de riesgos que tiene asociados el Control, la servirá para saber si un control tiene asociado
        /// almenos un riesgo - >0, para dar valor momo dato informativo
        /// </summary>
        public int AssociatedRiskCount { get; set; } = 0;

        [Required]
        public int TenantId { get; set; }

        [Required, MaxLength(256)]
        public string Name { get; set; }

        public string Documentation { get; set; }

        public long? ResponsibleOUId { get; set; }

        public long? TipoMitiganteId { get; set; }

        public long? TipoMotivoFactorId { get; set; }

        public int? Frecuencia { get; set; }

        /// <summary>
        /// Stored as its enum name in a 16-character column; a member name longer than 16
        /// characters cannot be saved.
        /// </summary>
        [Required, Column(TypeName = "nvarchar(16)")]
        public RoControlEjecucionState EjecucionState { get; set; } = RoControlEjecucionState.Planificado;

        [MaxLength(50)]
        public string WorkflowDefinitionId { get; set; }

        public OrganizationUnit ResponsibleOU { get; set; }

        public Descriptive TipoMitigante { get; set; }

        public Descriptive TipoMotivoFactor { get; set; }

        /// <summary>
        /// Links go through RoRelationControlRisk rows; AssociatedRiskCount is a separate field and
        /// is not derived from this collection here.
        /// </summary>
        [ForeignKey(nameof(RoRelationControlRisk.ControlId))]
        public ICollection<RoRelationControlRisk> RelatedRisks { get; set; }
    }
}
