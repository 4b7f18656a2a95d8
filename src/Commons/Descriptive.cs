/*
 * Bare long-keyed entity referenced by a typification's Description navigation.
 */
using Abp.Domain.Entities;

namespace Peltafen.Compliance.Commons
{
    public class Descriptive : Entity<long>
    {
    }
}
