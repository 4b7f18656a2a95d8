/*
 * ABP module that depends on the shared core module and registers this assembly's types with the
 * IoC container by convention.
 */
using Abp.Modules;
using System.Reflection;

namespace Peltafen.Compliance.RoModule
{
    [DependsOn(
         typeof(ComplianceCoreSharedModule)
        )]
    public class RoCoreModule : AbpModule
    {
        public override void Initialize()
        {
            IocManager.RegisterAssemblyByConvention(Assembly.GetExecutingAssembly());
        }
    }
}
