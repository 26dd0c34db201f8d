/*
 * Exposes catalog lookups and code conversions as static methods over one shared
 * MetaCatalogController, which is created when the class is first used. Every method passes its
 * arguments on unchanged and returns the controller's result. ContinuousParam carries the prefix
 * and internal code for one stage of a continuous defect. ConvertedCode pairs a converted code
 * with a joint flag.
 */
using TORLATIX.ValvaRia.AI.SDK.Monitoring.Messages;
using System;

namespace TORLATIX.ValvaRia.AI.SDK.MetaCatalog
{
    public class ContinuousParam
    {
        /// <summary>
        /// Stages of a continuous defect; each stage is looked up separately per catalog.
        /// </summary>
        public enum ContinuousType
        {
            START,
            CHANGE,
            END
        }

        public ContinuousType Type { get; set; }
        public string Prefix { get; set; }
        public string Internal { get; set; }
    }

    public class ConvertedCode
    {
        public MetaCode Code { get; set; }
        public bool AtJoint { get; set; }
    }

    public static class MetaCatalogGateway
    {
        /// <summary>
        /// Every gateway method reads this one instance, so assigning a new controller redirects
        /// all of them at once.
        /// </summary>
        public static MetaCatalogController _controller = new MetaCatalogController();

        public static ContinuousParam GetContinuousParam(string catalog, ContinuousParam.ContinuousType type)
        {
            return _controller.GetContinuousParam(catalog, type);
        }

        /// <summary>
        /// Converts a catalog's own code into the standard code plus the joint flag.
        /// </summary>
        public static ConvertedCode ConvertMetaCode(string catalog, string metaCode)
        {
            return _controller.ConvertToStandardCode(catalog, metaCode);
        }

        public static string ConvertStandardCodeToMetaCode(string catalog, string standardCode)
        {
            return _controller.ConvertStandardCodeToMetaCode(catalog, standardCode);
        }

        public static bool AddMetaCatalog(MetaCatalog metaCatalog)
        {
            return _controller.AddCatalog(metaCatalog);
        }

        public static bool Exists(string metaCatalog)
        {
            return _controller.Exists(metaCatalog);
        }

        public static string GetMetaClass(string catalog, string metaCode) 
        {
            return _controller.GetMetaClass(catalog, metaCode);
        }
    }
}
