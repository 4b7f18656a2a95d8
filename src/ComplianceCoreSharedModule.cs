using Abp.Modules;

namespace Peltafen.Compliance
{
    /// <summary>
    /// The shared compliance module that RoCoreModule depends on; it sits in this assembly, so
    /// RoCoreModule's registration by convention covers it.
    /// </summary>
    public class ComplianceCoreSharedModule : AbpModule
    {
    }
}
