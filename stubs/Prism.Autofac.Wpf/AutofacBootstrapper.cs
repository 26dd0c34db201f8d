// Stand-in for Prism.Autofac's bootstrapper (not served by NuGet here): it builds the Autofac container (with the
// event aggregator, region manager, module catalog and the modules), creates the shell and initializes the modules.
using System;
using System.Linq;
using System.Windows;
using Autofac;
using Prism.Events;
using Prism.Modularity;
using Prism.Regions;

namespace Prism.Autofac
{
    public abstract class AutofacBootstrapper
    {
        public IContainer Container { get; private set; }
        public IModuleCatalog ModuleCatalog { get; private set; }
        public DependencyObject Shell { get; private set; }

        public void Run()
        {
            ModuleCatalog = CreateModuleCatalog();
            ConfigureModuleCatalog();

            var builder = new ContainerBuilder();
            ConfigureContainerBuilder(builder);
            Container = builder.Build();
            RegionManager.ViewFactory = type => Container.IsRegistered(type) ? Container.Resolve(type) : Activator.CreateInstance(type);

            Shell = CreateShell();
            if (Shell != null)
                InitializeShell();
            InitializeModules();
        }

        protected virtual IModuleCatalog CreateModuleCatalog() => new ModuleCatalog();

        protected virtual void ConfigureModuleCatalog()
        {
        }

        /// <summary>Registers what the bootstrapper provides; the derived class adds its own types before calling this.</summary>
        protected virtual void ConfigureContainerBuilder(ContainerBuilder builder)
        {
            builder.RegisterInstance(RegionManager.Current).As<IRegionManager>().PreserveExistingDefaults();
            builder.RegisterType<EventAggregator>().As<IEventAggregator>().SingleInstance().PreserveExistingDefaults();
            builder.RegisterInstance(ModuleCatalog).As<IModuleCatalog>();
            foreach (Type module in ModuleCatalog.Modules)
                builder.RegisterType(module).AsSelf().SingleInstance();
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }

        protected virtual void InitializeModules()
        {
            foreach (IModule module in ModuleCatalog.Modules.Select(t => (IModule)Container.Resolve(t)))
                module.Initialize();
        }
    }
}
