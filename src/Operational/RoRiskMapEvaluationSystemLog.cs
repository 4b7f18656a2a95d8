/*
 * Stores one log entry for a risk map evaluation: required text of up to 1024 characters, tied to
 * RoRiskMapEvaluation by EvaluationId, with a long key and ABP creation auditing.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Abp.Domain.Entities.Auditing;
using Peltafen.Compliance.Authorization.Users;

namespace Peltafen.Compliance.RoModule.Operational
{
    [Table("RiskMapEvaluationSystemLog", Schema = "RO")]
    public class RoRiskMapEvaluationSystemLog : CreationAuditedEntity<long>
    {
        [Required]
        public int TenantId { get; set; }

        [Required]
        [MaxLength(50)]
        public string EvaluationId { get; set; }

        [Required]
        [MaxLength(1024)]
        public string LogData { get; set; }

        #region Navigation Properties

        /// <summary>
        /// Pairs with the inherited CreatorUserId.
        /// </summary>
        public User CreatorUser { get; set; }

        #endregion
    }
}
