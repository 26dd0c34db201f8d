// Stand-in for Prism.Wpf (not served by NuGet here): a region is a content control named with the attached
// property RegionManager.RegionName; the views registered for that name are created (by the bootstrapper's
// container) and shown in it. Modules are listed in a catalog and initialized by the bootstrapper.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Prism.Regions
{
    public interface IRegionManager
    {
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);
        IEnumerable<Type> GetViews(string regionName);
    }

    public class RegionManager : IRegionManager
    {
        private readonly Dictionary<string, List<Type>> m_views = new Dictionary<string, List<Type>>();
        private readonly List<ContentControl> m_regions = new List<ContentControl>();

        /// <summary>Makes a view of a type; the bootstrapper sets it to its container.</summary>
        public static Func<Type, object> ViewFactory { get; set; } = Activator.CreateInstance;

        /// <summary>The region manager that fills regions named in XAML.</summary>
        public static RegionManager Current { get; } = new RegionManager();

        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, (d, e) =>
            {
                if (d is ContentControl control)
                    Current.AddRegion(control);
            }));

        public static string GetRegionName(DependencyObject obj) => (string)obj.GetValue(RegionNameProperty);
        public static void SetRegionName(DependencyObject obj, string value) => obj.SetValue(RegionNameProperty, value);

        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            if (!m_views.TryGetValue(regionName, out List<Type> views))
                m_views[regionName] = views = new List<Type>();
            views.Add(viewType);

            foreach (ContentControl region in m_regions.Where(r => GetRegionName(r) == regionName && r.Content == null))
                region.Content = ViewFactory(viewType);
            return this;
        }

        public IEnumerable<Type> GetViews(string regionName)
        {
            return m_views.TryGetValue(regionName, out List<Type> views) ? views.ToList() : new List<Type>();
        }

        private void AddRegion(ContentControl control)
        {
            m_regions.Add(control);
            Type view = GetViews(GetRegionName(control)).FirstOrDefault();
            if (view != null && control.Content == null)
                control.Content = ViewFactory(view);
        }
    }
}

namespace Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public interface IModuleCatalog
    {
        IEnumerable<Type> Modules { get; }
    }

    public class ModuleCatalog : IModuleCatalog
    {
        private readonly List<Type> m_modules = new List<Type>();

        public IEnumerable<Type> Modules => m_modules;

        public ModuleCatalog AddModule(Type moduleType)
        {
            if (!typeof(IModule).IsAssignableFrom(moduleType))
                throw new ArgumentException(moduleType.Name + " is no module.");
            m_modules.Add(moduleType);
            return this;
        }
    }
}
