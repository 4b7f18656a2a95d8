using System;
using System.Linq;
using Abp.Collections.Extensions;
using Abp;
using Abp.Modules;
using Peltafen.Compliance.RoModule;

// Does the host's part: starts ABP with RoCoreModule and prints the modules in load order.
using (var bootstrapper = AbpBootstrapper.Create<RoCoreModule>())
{
    bootstrapper.Initialize();

    var modules = bootstrapper.IocManager.Resolve<IAbpModuleManager>().Modules
        .ToList().SortByDependencies(module => module.Dependencies);
    foreach (var module in modules)
    {
        Console.WriteLine(module.Type.FullName);
    }
}
