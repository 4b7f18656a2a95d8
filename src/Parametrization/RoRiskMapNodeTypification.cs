/*
 * Join rows that attach a descriptive catalogue entry to a risk map node under a named kind. They
 * are scoped by tenant and carry full audit and soft-delete fields.
 */
using Abp.Domain.Entities.Auditing;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Peltafen.Compliance.Commons;

namespace Peltafen.Compliance.RoModule.Parametrization
{
    /// <summary>
    /// The unique index allows the same descriptive entry on a node once per kind, so it can
    /// reappear on that node under a different kind.
    /// </summary>
    [Table("RiskMapNodeTypification", Schema = "RO")]
    [Index(nameof(RiskNodeId), nameof(DescriptionId), nameof(Kind), nameof(TenantId), IsUnique = true, Name = "UK_RoRiskMapNodeTypification")]
    public class RoRiskMapNodeTypification : FullAuditedEntity<long>
    {
        [Required]
        public int TenantId { get; set; }

        [Required, MaxLength(50)]
        public string RiskNodeId { get; set; }

        [Required]
        public long DescriptionId { get; set; }

        /// <summary>
        /// Free text up to 128 characters with no enum behind it, so the spelling must match
        /// exactly for rows to count as the same kind.
        /// </summary>
        [Required, MaxLength(128)]
        public string Kind { get; set; }

        public Descriptive Description { get; set; }
    }
}
