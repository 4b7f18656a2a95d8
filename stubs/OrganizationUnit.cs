// Stand-in for Abp.Organizations.OrganizationUnit of Abp.Zero.Common, which NuGet does not serve
// here: only the key that the RO entities' navigations point at.
using Abp.Domain.Entities;

namespace Abp.Organizations
{
    public class OrganizationUnit : Entity<long>
    {
    }
}
