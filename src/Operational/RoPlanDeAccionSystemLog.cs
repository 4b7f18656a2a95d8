/*
 * Stores one log entry for an action plan: required text of up to 1024 characters, tied to a
 * RoPlanDeAccion by PlanDeAccionId, with a long key and ABP creation auditing.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Abp.Domain.Entities.Auditing;
using Peltafen.Compliance.Authorization.Users;

namespace Peltafen.Compliance.RoModule.Operational
{
    [Table("PlanDeAccionSystemLog", Schema = "RO")]
    public class RoPlanDeAccionSystemLog : CreationAuditedEntity<long>
    {
        [Required]
        public int TenantId { get; set; }

        [Required]
        [MaxLength(50)]
        [Column(TypeName = "varchar(50)")]
        public string PlanDeAccionId { get; set; }

        [Required]
        [MaxLength(1024)]
        public string LogData { get; set; }

        #region Navigation Properties

        /// <summary>
        /// By EF naming convention this pairs with the CreatorUserId inherited from the audited
        /// base class.
        /// </summary>
        public User CreatorUser { get; set; }

        #endregion
    }
}
