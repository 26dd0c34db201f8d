/*
 * Builds an Autofac container for one of two run modes and keeps it in a static property so other
 * code can resolve from it later. BuildWindowed registers the GUI's view models and services and
 * returns the main window's view model. BuildCmd registers only what a headless merge needs and
 * returns the command-line merge service. Both register the parsed command-line settings as an
 * existing instance. Each call replaces the stored container, so DependencyInjectionResolver
 * serves whichever builder ran last.
 */
using Autofac;
using Valvaria.Merger.App.Features.Common;
using Valvaria.Merger.App.Features.DatabaseInfo;
using Valvaria.Merger.App.Features.LogViewer;
using Valvaria.Merger.App.Features.MainWindow;
using Valvaria.Merger.App.Features.MergeConfigurator;
using Valvaria.Merger.App.Features.MergeConfigurator.Options;
using Valvaria.Merger.App.Features.MergeProgress;
using Valvaria.Merger.App.Features.MergeResult;
using Valvaria.Merger.App.Features.InspectionFiltering;
using Valvaria.Merger.App.Navigation;
using Valvaria.Merger.App.Services;
using Valvaria.Merger.App.Settings;
using Valvaria.Merger.Settings;

namespace Valvaria.Merger.App
{
    static class Bootstrapper
    {
        /// <summary>
        /// Set only by the two Build methods, so it is null until one of them has run, and
        /// resolving through it before then throws.
        /// </summary>
        public static IContainer DependencyInjectionResolver { get; private set; }

        public static MainWindowViewModel BuildWindowed(CommandLineSettings cmdSettings)
        {
            var builder = new ContainerBuilder();

            // Types registered without SingleInstance give a new object on every resolve.
            // MainWindowViewModel, the navigation service, the filtering service and ProjectMerger
            // are shared, so everything that depends on them sees the same object.
            builder.RegisterType<MainWindowViewModel>().SingleInstance();
            builder.RegisterType<MergeConfiguratorViewModel>();
            builder.RegisterType<ProjectPreviewViewModel>();
            builder.RegisterType<InspectionFilteringViewModel>();
            builder.RegisterType<InspectionFilteringPagination>();
            builder.RegisterType<InspectionFilteringService>().SingleInstance();
            builder.RegisterType<DatabaseInfoViewModel>();
            builder.RegisterType<AddRemoteConnectionViewModel>();
            builder.RegisterType<MergerNavigationService>().SingleInstance();
            builder.RegisterType<MergeProgressViewModel>();
            builder.RegisterType<SettingsService>();
            builder.RegisterType<TargetProjectSelectionViewModel>();
            builder.RegisterType<SourceProjectsSelectionViewModel>();
            builder.RegisterType<TargetLocalDatabaseViewModel>();
            builder.RegisterType<TargetRemoteDatabaseViewModel>();
            builder.RegisterType<ProjectMerger>().SingleInstance();
            builder.RegisterType<LogsViewerViewModel>();
            builder.RegisterType<MergeResultViewModel>();
            builder.RegisterType<TemplateService>().As<TemplateService>().SingleInstance();
            builder.RegisterType<DispatcherService>().As<IDispatcherService>().SingleInstance();
            builder.RegisterType<OptionsViewModel>();
            builder.RegisterType<OpenProjectInVxService>().SingleInstance();
            builder.RegisterType<VxIntegrationService>().SingleInstance();
            
            // AsImplementedInterfaces exposes the settings object only through its interfaces, so
            // consumers must depend on one of those interfaces rather than on CommandLineSettings
            // itself.
            builder.RegisterInstance(cmdSettings).AsImplementedInterfaces().SingleInstance();
            
            builder.RegisterType<MQInterface>().SingleInstance();
            DependencyInjectionResolver = builder.Build();
            return DependencyInjectionResolver.Resolve<MainWindowViewModel>();
        }

        public static CmdMergerService BuildCmd(CommandLineSettings cmdSettings)
        {
            var builder = new ContainerBuilder();

            builder.RegisterInstance(cmdSettings).AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<CmdMergerService>().SingleInstance();
            // Unlike the windowed setup, ProjectMerger is not a singleton here, so each resolve
            // creates a fresh merger.
            builder.RegisterType<ProjectMerger>();
            builder.RegisterType<MQInterface>().SingleInstance();
            builder.RegisterType<VxIntegrationService>().SingleInstance();
            builder.RegisterType<DispatcherService>().As<IDispatcherService>().SingleInstance();
            DependencyInjectionResolver = builder.Build();
            return DependencyInjectionResolver.Resolve<CmdMergerService>();
        }
    }
}
