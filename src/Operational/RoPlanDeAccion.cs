/*
 * Maps an action plan row in the RO schema's PlanDeAccion table as an entity with a string key and
 * ABP creation auditing. Beyond the required tenant, target type, input entity, title and
 * responsible organization unit, it holds nullable execution and verification data (workflow
 * instance, linked text record, user, time), a byte step counter and an effectiveness value. It
 * also exposes a collection of system log rows joined through their PlanDeAccionId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Abp.Domain.Entities.Auditing;
using Abp.Organizations;
using Peltafen.Compliance.Authorization.Users;
using Peltafen.Compliance.RoModule.Universal;

namespace Peltafen.Compliance.RoModule.Operational
{
    [Table("PlanDeAccion", Schema = "RO")]
    public class RoPlanDeAccion : CreationAuditedEntity<string>
    {
        [Required]
        public int TenantId { get; set; }

        /// <summary>
        /// The column for this enum is declared varchar(24), the same as the one for Efectividad.
        /// </summary>
        [Required]
        [Column(TypeName = "varchar(24)")]
        public RoPlanDeAccionTargetType TargetType { get; set; }

        [Required]
        [MaxLength(50)]
        public string InputEntityId { get; set; }

        /// <summary>
        /// Unlike InputEntityId, this property is not required and may be null.
        /// </summary>
        [MaxLength(50)]
        public string OutputEntityId { get; set; }

        [Required]
        [MaxLength(50)]
        public string Title { get; set; }

        public string Details { get; set; }

        [Required]
        public long ResponsibleOUId { get; set; }

        public long? ResponsibleUserId { get; set; }

        public DateTime? EstimatedCompletionDate { get; set; }

        /// <summary>
        /// Stored as a byte, so the step number ranges from 0 to 255.
        /// </summary>
        [Required]
        public byte CurrentStep { get; set; }

        [MaxLength(50)]
        public string ExecutionWorkflowInstanceId { get; set; }

        [MaxLength(50)]
        public string ExecutionCommentId { get; set; }

        public long? ExecutionUserId { get; set; }

        public DateTime? ExecutionTime { get; set; }

        [MaxLength(50)]
        public string VerficationWorkflowInstanceId { get; set; }

        [MaxLength(50)]
        public string VerificationOpinionId { get; set; }

        public long? VerificationUserId { get; set; }

        public DateTime? VerificationTime { get; set; }

        [Required]
        [Column(TypeName = "varchar(24)")]
        public RoPlanDeAccionEfectividad Efectividad { get; set; }

        #region Navigation Properties

        /// <summary>
        /// EF naming convention pairs each navigation with the property of the same name ending in
        /// Id, such as ResponsibleOU with ResponsibleOUId. Because the responsible user and the
        /// execution and verification Ids are nullable, those links are optional.
        /// </summary>
        public OrganizationUnit ResponsibleOU { get; set; }

        public User ResponsibleUser { get; set; }

        public RoClobData ExecutionComment { get; set; }

        public User ExecutionUser { get; set; }

        public RoClobData VerificationOpinion { get; set; }

        public User VerificationUser { get; set; }

        /// <summary>
        /// The attribute names RoPlanDeAccionSystemLog.PlanDeAccionId as the foreign key, so each
        /// log row points back to this plan's Id.
        /// </summary>
        [ForeignKey(nameof(RoPlanDeAccionSystemLog.PlanDeAccionId))]
        public ICollection<RoPlanDeAccionSystemLog> SystemLogs { get; set; }

        #endregion
    }
}
