/*
 * Tenant-scoped rows that hold large text values, which other entities reference by string id.
 * Instances are meant to be built through CreateNew, which assigns a fresh key.
 */
using System;
using Abp.Domain.Entities;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Peltafen.Compliance.RoModule.Universal
{
    [Table("ClobData", Schema = "RO")]
    public partial class RoClobData : Entity<string>
    {
        /// <summary>
        /// Builds the entity only, with a new GUID-based Id; nothing is saved until the caller adds
        /// it to a context.
        /// </summary>
        public static RoClobData CreateNew(int tenantId, string data)
        {
            return new RoClobData
            {
                Id = CreateId(),
                TenantId = tenantId,
                Data = data
            };
        }

        // 32 single-byte characters, so the key fits the varchar(50) ids that point at it.
        private static string CreateId()
        {
            return Guid.NewGuid().ToString("N");
        }

        [Required]
        public int TenantId { get; set; }

        /// <summary>
        /// Required, so a null value fails validation even though an empty string passes.
        /// </summary>
        [Required]
        public string Data { get; set; }
    }
}
