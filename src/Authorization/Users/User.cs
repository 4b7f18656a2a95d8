/*
 * Bare long-keyed entity referenced as creator by executions, evaluations and logs.
 */
using Abp.Domain.Entities;

namespace Peltafen.Compliance.Authorization.Users
{
    public class User : Entity<long>
    {
    }
}
