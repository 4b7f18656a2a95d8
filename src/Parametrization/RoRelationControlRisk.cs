/*
 * Join rows that link a risk to a control by their string ids for a tenant, with full audit and
 * soft-delete fields.
 */
using Abp.Domain.Entities.Auditing;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Peltafen.Compliance.RoModule.Parametrization
{
    /// <summary>
    /// The unique index lets each risk and control pair be linked only once per tenant.
    /// </summary>
    [Table("RelationControlRisk", Schema = "RO")]
    [Index(nameof(RiskId), nameof(ControlId), nameof(TenantId), IsUnique = true, Name = "UK_RoRelationControlRisk")]
    public class RoRelationControlRisk : FullAuditedEntity<long>
    {
        [Required]
        public int TenantId { get; set; }

        [Required, MaxLength(50)]
        public string RiskId { get; set; }

        [Required, MaxLength(50)]
        public string ControlId { get; set; }
    }
}
