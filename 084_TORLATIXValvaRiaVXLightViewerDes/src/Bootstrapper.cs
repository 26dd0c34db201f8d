/*
 * Configures the Prism application on Autofac: it lists the feature modules, builds the container
 * registrations, and creates and shows the main window. At container setup it picks one storage
 * backend. If ../App_Data exists and holds a *.gen file, the Lucene-based services are registered.
 * Otherwise the Sqlite-based ones are registered instead. Both branches bind the same six service
 * interfaces as single instances, so the rest of the program resolves the same interfaces
 * whichever backend was chosen.
 */
using System.IO;
using System.Windows;
using Autofac;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.MainWindow.Views;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ObservationModule;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ObservationModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ReportModule;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ReportModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Services;
using Prism.Autofac;
using Prism.Modularity;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Services;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ContentDetails.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ContentDetails;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop
{
    public class Bootstrapper : AutofacBootstrapper
    {
        /// <summary>
        /// The shell is resolved from the container, so MainWindow's constructor dependencies come
        /// from the registrations made in ConfigureContainerBuilder.
        /// </summary>
        protected override DependencyObject CreateShell() => Container.Resolve<MainWindow>();

        protected override void InitializeShell()
        {
            base.InitializeShell();

            // The cast requires the resolved shell to be a Window. It becomes the application's
            // main window and is then shown.
            Application.Current.MainWindow = (Window)Shell;
            Application.Current.MainWindow.Show();
        }

        // Injecting Modules 
        protected override void ConfigureModuleCatalog()
        {
            // The cast to the concrete ModuleCatalog is needed to reach AddModule(Type). Each
            // module listed here attaches its views to regions when it is initialized.
            var moduleCatalog = (ModuleCatalog)ModuleCatalog;
            moduleCatalog.AddModule(typeof(ProjectModule));
            moduleCatalog.AddModule(typeof(ObservationModule));
            moduleCatalog.AddModule(typeof(VideoModule));
            moduleCatalog.AddModule(typeof(PhotoModule));
            moduleCatalog.AddModule(typeof(ReportModule));
            moduleCatalog.AddModule(typeof(ContentDetailsModule));
            moduleCatalog.AddModule(typeof(SimpleProjectModule));
        }

        protected override void ConfigureContainerBuilder(ContainerBuilder builder)
        {
            // The relative path is resolved against the process's current working directory, not
            // the executable's folder. Both conditions must hold for Lucene: an existing but empty
            // folder still falls through to Sqlite.
            var luceneDataDir = new DirectoryInfo(@"../App_Data");
            if (luceneDataDir.Exists && luceneDataDir.GetFiles("*.gen").Length > 0)
            {
                ConfigureContainerBuilderForLucene(builder);
            }
            else
            {
                ConfigureContainerBuilderForSqlite(builder);
            }

            //video thumbnail service
            builder.RegisterType<VLCVideoThumbnailService>().AsSelf().SingleInstance();
            // The two concrete thumbnail services are registered only AsSelf, so they resolve by
            // concrete type alone. HybridThumbnailService is the only registration for
            // IVideoThumbnailService.
            builder.RegisterType<WPFVideoThumbnailService>().AsSelf().SingleInstance();
            builder.RegisterType<HybridThumbnailService>()
                .As<IVideoThumbnailService>()
                .SingleInstance();

            builder.RegisterType<MediaViewModelFactory>().AsSelf().SingleInstance();

            // Registers the aggregator held by the Event singleton. Injected consumers and code
            // that reads Event.EventInstance directly, such as ViewReport, therefore publish and
            // subscribe on one shared instance.
            builder.RegisterInstance(Event.EventInstance.EventAggregator);


            // The base call comes after the application's own registrations and lets the Autofac
            // bootstrapper add its own.
            base.ConfigureContainerBuilder(builder);
        }

        /// <summary>
        /// Exactly one of these two methods runs per start, so each service interface receives a
        /// single implementation.
        /// </summary>
        private void ConfigureContainerBuilderForLucene(ContainerBuilder builder)
        {
            builder.RegisterType<ProjectService>().SingleInstance().As<IProjectService>();
            builder.RegisterType<ObservationService>().SingleInstance().As<IObservationService>();
            builder.RegisterType<PhotoService>().SingleInstance().As<IPhotoService>();
            builder.RegisterType<ReportService>().SingleInstance().As<IReportService>();
            builder.RegisterType<VideoService>().SingleInstance().As<IVideoService>();
            builder.RegisterType<ContentDetailsService>().SingleInstance().As<IContentDetailsService>();
        }

        private void ConfigureContainerBuilderForSqlite(ContainerBuilder builder)
        {
            builder.RegisterType<SqliteProjectService>().SingleInstance().As<IProjectService>();
            builder.RegisterType<SqliteObservationService>().SingleInstance().As<IObservationService>();
            builder.RegisterType<SqlitePhotoService>().SingleInstance().As<IPhotoService>();
            builder.RegisterType<SqliteReportService>().SingleInstance().As<IReportService>();
            builder.RegisterType<SqliteVideoService>().SingleInstance().As<IVideoService>();
            builder.RegisterType<SqliteContentDetailsService>().SingleInstance().As<IContentDetailsService>();
        }
    }
}
