/*
 * Entity rows that record one execution of a control. Each row links to its control, its creator,
 * an optional assigned unit and user, its executor and its reported effectiveness. Free-text notes
 * sit in separate RoClobData rows that the row points to by id. String ids of neighbouring
 * executions and action plans link it to other records, and system log rows attach to it through
 * their ControlEjecucionId.
 */
using Abp.Domain.Entities;
using Abp.Organizations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Peltafen.Compliance.Authorization.Users;
using Peltafen.Compliance.RoModule.Parametrization;
using Peltafen.Compliance.RoModule.Universal;

namespace Peltafen.Compliance.RoModule.Operational
{
    /// <summary>
    /// Maps to table ControlEjecucion in schema RO; the key is a string Id inherited from
    /// Entity&lt;string&gt;.
    /// </summary>
    [Table("ControlEjecucion", Schema = "RO")]
    public class RoControlEjecucion : Entity<string>
    {
        [Required]
        public int TenantId { get; set; }

        /// <summary>
        /// Pairs with the Control navigation by EF Core naming convention, so it must hold an
        /// existing RoControl id.
        /// </summary>
        [Required, MaxLength(50)]
        public string ControlId { get; set; }

        /// <summary>
        /// Plain string ids with no navigation, so nothing in this class checks that they name real
        /// executions.
        /// </summary>
        [MaxLength(50)]
        public string PrevEjecutionId { get; set; }

        [MaxLength(50)]
        public string NextEjecutionId { get; set; }

        [Required]
        public DateTime CreatedOnUtc { get; set; }

        [Required]
        public long CreatedByUserId { get; set; }

        /// <summary>
        /// Both assignment targets are nullable and independent, so an execution may be assigned to
        /// a unit, a user, both or neither.
        /// </summary>
        public long? AsignadoOUId { get; set; }
        public long? AsignadoUserId { get; set; }

        // Se utiliza para almacenar algún comentario que el usuario pueda agregar
        // desde la página de planificación del control
        [MaxLength(50)]
        public string NotaPlanificacionId { get; set; }

        /// <summary>
        /// Planned window kept apart from FechaEjecucionUtc, which records when the execution was
        /// actually reported.
        /// </summary>
        public DateTime? FechaInicioProgramada { get; set; }
        public DateTime? FechaFinalProgramada { get; set; }

        public DateTime? FechaEjecucionUtc { get; set; }
        public long? EjecutorUserId { get; set; }

        // Constituye el resultado de ejecución reportado
        [Column(TypeName = "nvarchar(24)")]
        public RoEfectividad Efectividad { get; set; }

        /// <summary>
        /// The 50-character limit holds the 32-character ids that RoClobData.CreateNew generates.
        /// </summary>
        [MaxLength(50)]
        public string ComentarioEjecucionId { get; set; }

        // Indicador de planes de acción asociado a la ejecución de control
        // que reporta evidencias asociadas a no efectividad
        [MaxLength(50)]
        public string WorkflowInstanceId { get; set; }

        // Identificador de la plan de acción extendido
        [MaxLength(50), Column(TypeName = "varchar(50)")]
        public string OutPlanDeAccionId { get; set; }

        /// <summary>
        /// Stored as varchar rather than nvarchar, like OutPlanDeAccionId, which is enough for ids
        /// made only of hexadecimal characters.
        /// </summary>
        [MaxLength(50), Column(TypeName = "varchar(50)")]
        public string InPlanDeAccionId { get; set; }

        [MaxLength(50)]
        public string CreatePlanDeAccionDataId { get; set; }

        /// <summary>
        /// The attribute names the foreign key on the log rows, so each log with this execution's
        /// Id lands in this collection.
        /// </summary>
        [ForeignKey(nameof(RoControlEjecucionSystemLog.ControlEjecucionId))]
        public ICollection<RoControlEjecucionSystemLog> SystemLogs { get; set; }

        // Relationships

        public RoControl Control { get; set; }

        public User CreatedByUser { get; set; }

        public OrganizationUnit AsignadoOU { get; set; }

        public User AsignadoUser { get; set; }

        public User EjecutorUser { get; set; }

        /// <summary>
        /// These two navigations resolve through NotaPlanificacionId and ComentarioEjecucionId by
        /// naming convention and are null when those ids are null.
        /// </summary>
        public RoClobData NotaPlanificacion { get; set; }

        public RoClobData ComentarioEjecucion { get; set; }
    }
}
