/*
 * Append-style log rows tied to a control execution, each holding up to 1024 characters of text
 * plus creation audit fields from its ABP base class.
 */
using Abp.Domain.Entities.Auditing;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Peltafen.Compliance.Authorization.Users;

namespace Peltafen.Compliance.RoModule.Operational
{
    [Table("ControlEjecucionSystemLog", Schema = "RO")]
    public class RoControlEjecucionSystemLog : CreationAuditedEntity<long>
    {
        [Required]
        public int TenantId { get; set; }

        /// <summary>
        /// This is the key that fills RoControlEjecucion.SystemLogs.
        /// </summary>
        [Required, MaxLength(50)]
        public string ControlEjecucionId { get; set; }

        [Required, MaxLength(1024)]
        public string LogData { get; set; }

        // Relationships

        public User CreatorUser { get; set; }
    }
}
