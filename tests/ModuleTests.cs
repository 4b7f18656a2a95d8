/*
 * Checks, without a database, that bootstrapping RoCoreModule orders the shared module first, and
 * that RoClobData.CreateNew fills tenant and data and gives a new 32-character key on each call.
 */
using System.Linq;
using Abp;
using Abp.Collections.Extensions;
using Abp.Modules;
using Peltafen.Compliance.RoModule.Universal;
using Xunit;

namespace Peltafen.Compliance.RoModule.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void Bootstrap_loads_the_shared_module_before_RoCoreModule()
        {
            using var bootstrapper = AbpBootstrapper.Create<RoCoreModule>();
            bootstrapper.Initialize();

            var order = bootstrapper.IocManager.Resolve<IAbpModuleManager>().Modules
                .ToList().SortByDependencies(module => module.Dependencies)
                .Select(module => module.Type).ToList();

            // Dependency sorting puts the started module after everything it needs, so it ends the
            // list.
            Assert.Equal(typeof(RoCoreModule), order.Last());
            Assert.True(order.IndexOf(typeof(ComplianceCoreSharedModule)) < order.IndexOf(typeof(RoCoreModule)));
        }

        [Fact]
        public void CreateNew_fills_the_record_with_a_fresh_key()
        {
            var first = RoClobData.CreateNew(7, "nota");
            var second = RoClobData.CreateNew(7, "nota");

            Assert.Equal(7, first.TenantId);
            Assert.Equal("nota", first.Data);
            // The key has a fixed length of 32, and two calls with equal input still differ.
            Assert.Equal(32, first.Id.Length);
            Assert.NotEqual(first.Id, second.Id);
        }
    }
}
