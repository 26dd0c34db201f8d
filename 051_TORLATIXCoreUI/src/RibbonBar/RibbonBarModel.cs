/*
 * Captures a baseline of an Infragistics ribbon, saves its current tabs, groups, tools and quick
 * access toolbar to an XML file, and later rebuilds that layout on a toolbars manager.
 * StoreInitialStatus must run first because GenerateFrom and ApplyTo both read the static baseline
 * model. Saving goes through GenerateFrom, which flags every tab, group or tool whose key is
 * absent from the baseline as custom, then through the cached XmlSerializer. Restoring first lets
 * RestoreCheckAndUpdateXml turn a legacy file into XML from its binary companion, then
 * deserializes the file and lets ApplyTo reinsert custom items in their saved order and apply
 * visibility and sizes. The serializer, writer settings and baseline are static, so one set is
 * shared by every manager in the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using System.Xml;
using System.Xml.Serialization;

using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.Core.UI.RibbonBar
{
    /// <summary>
    /// UI tool bar serialization class
    /// </summary>
    public class RibbonBarModel
    {
        #region Const Members

        /// <summary>
        /// Source name handed to ExceptionHandling.CreateException when saving fails.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon.RibbonBarModel";
        /// <summary>
        /// Suffix added to the XML path to find the binary layout that RestoreCheckAndUpdateXml
        /// converts when the file is not yet in this model's XML format.
        /// </summary>
        private const string binaryPostfix = ".bin";

        #endregion

        #region Static Members

        // cache serializer to improve performance
        private static XmlSerializer _serializer;
        /// <summary>
        /// Writer settings that produce UTF-8 XML indented with four spaces; created together with
        /// the serializer.
        /// </summary>
        private static XmlWriterSettings _writerSettings;

        /// <summary>
        /// Baseline snapshot of the ribbon. GenerateFrom compares live keys against it to decide
        /// IsCustom, and ApplyTo re-adds its quick access tools, so it must be set before either
        /// runs.
        /// </summary>
        private static RibbonBarModel _initialModel;

        /// <summary>
        /// Creates the serializer and writer settings together on first use; the null check on the
        /// serializer alone guards both.
        /// </summary>
        private static void InitializeSerializer()
        {
            if (_serializer == null)
            {
                _serializer = new XmlSerializer(typeof(RibbonBarModel));
                _writerSettings = new XmlWriterSettings
                    {
                        Encoding = Encoding.UTF8,
                        NewLineChars = Environment.NewLine,
                        Indent = true,
                        IndentChars = "    "
                    };
            }
        }

        /// <summary>
        /// Stores ribbon bar status
        /// </summary>
        /// <param name="tlbr">UI manager object</param>
        public static void StoreInitialStatus(UltraToolbarsManager tlbr)
        {
            // GenerateFrom dereferences _initialModel.Tabs, so an empty model must be in place
            // first or the call would throw a NullReferenceException; with an empty baseline no
            // key is found, so every tab is flagged custom.
            _initialModel = new RibbonBarModel();
            //no need to serialize any of these at first.
            _initialModel = GenerateFrom( tlbr, false );
            // The baseline describes the ribbon as shipped, so the custom flags GenerateFrom set
            // against the empty model are cleared at every level; quick access tools are cleared
            // too.
            _initialModel.TabQAT.Tools.ForEach( t => 
                {
                    t.IsCustom = false;
                } );
            _initialModel.Tabs.ForEach( t =>
                {
                    t.IsCustom = false;
                    t.Groups.ForEach( x =>
                        {
                            x.IsCustom = false;
                            x.Tools.ForEach( y =>
                                {
                                    y.IsCustom = false;
                                } );
                        } );
                } );
        }

        /// <summary>
        /// Save ribbon bar status into XML file
        /// </summary>
        /// <param name="tlbr">UI manager object</param>
        /// <param name="file">XML file name</param>
        /// <param name="allowHide">bool values to allow visibility of tool control</param>
        public static void SaveXml(UltraToolbarsManager tlbr, string file, bool allowHide)
        {
            // Ensures the cached serializer and writer settings exist before they are used below.
            InitializeSerializer();
            // The model is built before the try block, so a failure while reading the ribbon is
            // not caught here.
            RibbonBarModel model = GenerateFrom(tlbr, allowHide);
            try
            {
                // Any existing file is deleted and rewritten from scratch rather than merged.
                if (File.Exists(file))
                    File.Delete(file);
                using (XmlWriter writer = XmlWriter.Create(file, _writerSettings))
                {
                    _serializer.Serialize(writer, model);
                }
            }
            catch (Exception x)
            {
                // Errors from deleting or writing the file are reported through
                // ProgressNotification instead of being thrown to the caller.
                ProgressNotification.ProgressException(null, ExceptionHandling.CreateException(CLASS_NAME, "SaveXml", 0, "Fail to save ribbon bar", x));
            }
        }

        /// <summary>
        /// Restore ribbon bar status from XML file
        /// </summary>
        /// <param name="tlbr">UI manager object</param>
        /// <param name="file">XML file name</param>
        /// <param name="allowHide">bool values to allow visibility of tool control</param>
        public static void RestoreXml( UltraToolbarsManager tlbr, string file, out bool allowHide )
        {
            // allowHide stays false when the file cannot be used or deserializes to null.
            allowHide = false;
            InitializeSerializer();
            // Returns without touching the ribbon when the file is neither model XML nor
            // convertible from a binary companion file.
            if (!RestoreCheckAndUpdateXml(tlbr, file))
                return;
            RibbonBarModel model = null;
            using (XmlReader reader = XmlReader.Create(file))
            {
                // The file may have just been rewritten by RestoreCheckAndUpdateXml, so it is read
                // only after that check.
                model = (RibbonBarModel)_serializer.Deserialize(reader);
            }
            if (model != null)
            {
                // The saved AllowHide is returned to the caller and also governs visibility inside
                // ApplyTo.
                allowHide = model.AllowHide;
                model.ApplyTo(tlbr);
            }
        }

        /// <summary>
        /// Returns true when the file can be deserialized as a RibbonBarModel, converting it first
        /// if needed. Errors from XmlDocument.Load, such as a missing file or malformed XML, are
        /// not caught here and reach the caller of RestoreXml.
        /// </summary>
        private static bool RestoreCheckAndUpdateXml(UltraToolbarsManager tlbr, string file)
        {
            var doc = new XmlDocument();
            doc.Load(file);
            // XmlSerializer writes the root element with the class name because no XmlRoot
            // attribute is set, so this name marks a file already in model format.
            if (doc.DocumentElement.LocalName.Equals("RibbonBarModel"))
                return true; // no conversion required
            else if (File.Exists(file + binaryPostfix))
            {
                // A temporary manager holds the binary layout only long enough to re-save it as
                // XML; the using block disposes it afterwards.
                using (var binMgr = new UltraToolbarsManager())
                {
                    binMgr.LoadFromBinary(file + binaryPostfix);
                    // The file is overwritten with the converted XML, saved with allowHide false,
                    // and RestoreXml then reads that new file.
                    SaveXml( binMgr, file, false);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a model from the live ribbon. Each item is flagged custom when its key is missing
        /// from the baseline at its own level, or when its parent is already custom.
        /// </summary>
        private static RibbonBarModel GenerateFrom(UltraToolbarsManager tlbr, bool allowHide)
        {
            // The location is stored as a flag; ApplyTo turns it back into a location and an image
            // size.
            RibbonBarModel model = new RibbonBarModel
            {
                AllowHide = allowHide,
                IsQATLocationBelowToolbar =
                    (tlbr.Ribbon.QuickAccessToolbar.Location == QuickAccessToolbarLocation.BelowRibbon)
            };
            // Quick access tools keep only their key and resolved caption; their Hide, sizes and
            // IsCustom stay at default values.
            model.TabQAT.Tools.AddRange( tlbr.Ribbon.QuickAccessToolbar.Tools.All.Cast<ToolBase>().Select( t =>
                {
                    return new TabTool
                    {
                        Key = t.Key,
                        Info = t.CaptionResolved
                    };
                } ) );
            foreach( RibbonTab itemTab in tlbr.Ribbon.Tabs )
            {
                // The matching baseline tab is looked up once here so that each group below can be
                // checked against it.
                Tab initialTab = _initialModel.Tabs.FirstOrDefault( t => t.Key == itemTab.Key );
                Tab itemTabModel = new Tab
                    {
                        Key = itemTab.Key,
                        Info = itemTab.Caption,
                        Hide = !itemTab.Visible
                    };
                // A tab counts as custom when the baseline has no tab with the same key.
                itemTabModel.IsCustom = (_initialModel.Tabs.FindIndex( t => t.Key == itemTab.Key ) < 0);
                foreach (RibbonGroup itemGrp in itemTab.Groups)
                {
                    // The baseline group stays null when the tab is new, which makes every tool
                    // below it custom.
                    TabGroup initialGroup = initialTab != null ? initialTab.Groups.FirstOrDefault( t => t.Key == itemGrp.Key ) : null;
                    TabGroup itemGrpModel = new TabGroup
                        {
                            Key = itemGrp.Key,
                            Info = itemGrp.Caption,
                            Hide = !itemGrp.Visible
                        };
                    // A custom tab makes all its groups custom. Otherwise a group is custom when
                    // its key is missing from the baseline tab.
                    itemGrpModel.IsCustom = itemTabModel.IsCustom;
                    if(!itemGrpModel.IsCustom)
                        itemGrpModel.IsCustom = (initialTab == null) || ( initialTab.Groups.FindIndex( t => t.Key == itemGrp.Key ) < 0 );
                    foreach (ToolBase itemTool in itemGrp.Tools)
                    {
                        // Both the instance sizes and the ribbon-customized sizes are captured;
                        // TabTool keeps a size only when it differs from Default.
                        var itemState = itemTool.InstanceProps.MinimumSizeOnRibbon;
                        var itemStatePref = itemTool.InstanceProps.PreferredSizeOnRibbon;
                        var itemStateCust = itemTool.RibbonCustomizedMinimumSize;
                        var itemStatePrefCust = itemTool.RibbonCustomizedPreferredSize;
                        TabTool itemModel = new TabTool
                            {
                                Key = itemTool.Key,
                                Info = itemTool.CaptionResolved,
                                Hide = !itemTool.VisibleResolved,
                                InstanceMinimumSize = itemState,
                                InstancePreferredSize = itemStatePref,
                                RibbonMinimumSize = itemStateCust,
                                RibbonPreferredSize = itemStatePrefCust,
                                IsCustom = itemGrpModel.IsCustom
                        };
                        // Example: the baseline has tool Copy in group Edit of tab Home, and the
                        // user adds Paste to Edit; Copy stays false and Paste becomes true here.
                        if (!itemModel.IsCustom)
                            itemModel.IsCustom = (initialGroup == null) || ( initialGroup.Tools.FindIndex( t => t.Key == itemTool.Key) < 0);
                        itemGrpModel.Tools.Add(itemModel);
                    }
                    itemTabModel.Groups.Add(itemGrpModel);
                }
                model.Tabs.Add(itemTabModel);
            }
            return model;
        }

        /// <summary>
        /// Replays the model onto a manager. Tabs, groups and tools flagged custom are inserted
        /// right after the live position of their saved predecessor; items that already exist are
        /// not moved, only given visibility and sizes.
        /// </summary>
        private void ApplyTo(UltraToolbarsManager tlbr)
        {
            // BeginUpdate and EndUpdate bracket every change so the manager applies them as one
            // batch.
            tlbr.BeginUpdate();
            // quick access toolbar
            if (IsQATLocationBelowToolbar)
            {
                // Below the ribbon the quick access toolbar uses large images, and above it uses
                // small ones.
                tlbr.Ribbon.QuickAccessToolbar.Location = QuickAccessToolbarLocation.BelowRibbon;
                tlbr.Ribbon.QuickAccessToolbar.Settings.UseLargeImages = Infragistics.Win.DefaultableBoolean.True;
            }
            else
            {
                tlbr.Ribbon.QuickAccessToolbar.Location = QuickAccessToolbarLocation.AboveRibbon;
                tlbr.Ribbon.QuickAccessToolbar.Settings.UseLargeImages = Infragistics.Win.DefaultableBoolean.False;
            }
            // The quick access toolbar is rebuilt from scratch: saved tools that still exist in
            // the manager come first, then any baseline tools not yet present are appended.
            tlbr.Ribbon.QuickAccessToolbar.Tools.Clear();
            // Allow user modification to quick access toolbar
            this.TabQAT.Tools.Where( x => tlbr.Tools.Exists( x.Key ) )
                .ForEach( t => tlbr.Ribbon.QuickAccessToolbar.Tools.AddTool( t.Key ) );
            // Allow buttons in the initial QuickAccessTool now
            _initialModel.TabQAT.Tools.Where( x => !tlbr.Ribbon.QuickAccessToolbar.Tools.Exists( x.Key ) )
                .ForEach( t => tlbr.Ribbon.QuickAccessToolbar.Tools.AddTool( t.Key ) );
            // tabs
            List<KeyValuePair<string, ToolBase>> allTools =
                tlbr.Ribbon.Tabs.Cast<RibbonTab>().SelectMany( t =>
                    t.Groups.Cast<RibbonGroup>().SelectMany( x => x.Tools.Cast<ToolBase>() ) )
                        .Select( t => new KeyValuePair<string, ToolBase>( t.Key, t ) )
                            .ToList();
            // Tabs are walked in saved order so each custom tab can be placed after the one saved
            // before it.
            for (int i = 0; i < Tabs.Count; i++)
            {
                Tab itemTab = Tabs[i];
                Tab itemPrevTab = i == 0 ? null : Tabs[i - 1];
                // Live keys are re-read on every pass because each insertion shifts later
                // positions.
                List<string> allTabKeys = tlbr.Ribbon.Tabs.Cast<RibbonTab>().Select( t => t.Key ).ToList();
                // The insertion point is just after the previous saved tab. Example: saved tabs
                // Home, Mine, View with Home at live index 0 puts Mine at index 1. If the previous
                // key is not live, IndexOf gives -1 and the tab goes to index 0.
                int iPrevIndex = (i == 0) ? 0 : (allTabKeys.IndexOf( itemPrevTab.Key ) + 1);
                if (itemTab.IsCustom)
                {
                    // Only custom tabs are created. A saved non-custom tab missing from the live
                    // ribbon is skipped by the Exists check below.
                    tlbr.Ribbon.Tabs.Insert( iPrevIndex, new RibbonTab( itemTab.Key, itemTab.Info ) );
                }
                if (tlbr.Ribbon.Tabs.Exists(itemTab.Key))
                {
                    RibbonTab rTab = tlbr.Ribbon.Tabs[itemTab.Key];
                    // Example: with AllowHide false, a tab saved with Hide true is still shown.
                    rTab.Visible = IsVisible(AllowHide, itemTab.Hide);
                    for (int j = 0; j < itemTab.Groups.Count; j++)
                    {
                        TabGroup itemGroup = itemTab.Groups[j];
                        TabGroup itemPrevGrp = j == 0 ? null : itemTab.Groups[j - 1];
                        // Groups follow the same placement rule within their tab, using live group
                        // keys read again on each pass.
                        List<string> allGroupKeys = rTab.Groups.Cast<RibbonGroup>().Select(t => t.Key).ToList();
                        iPrevIndex = (j == 0) ? 0 : (allGroupKeys.IndexOf(itemPrevGrp.Key) + 1);
                        if (itemGroup.IsCustom)
                        {
                            // A new RibbonGroup gets the saved key and caption and is inserted
                            // after the previous saved group.
                            rTab.Groups.Insert( iPrevIndex, new RibbonGroup( itemGroup.Key, itemGroup.Info ) );
                        }
                        if (rTab.Groups.Exists(itemGroup.Key))
                        {
                            RibbonGroup rGroup = rTab.Groups[itemGroup.Key];
                            rGroup.Visible = IsVisible(AllowHide, itemGroup.Hide);
                            for (int k = 0; k < itemGroup.Tools.Count; k++)
                            {
                                TabTool itemTool = itemGroup.Tools[k];
                                TabTool itemPrevTool = k == 0 ? null : itemGroup.Tools[k - 1];
                                List<string> allToolKeys = rGroup.Tools.Cast<ToolBase>().Select( t => t.Key).ToList();
                                iPrevIndex = (k == 0) ? 0 : (allToolKeys.IndexOf(itemPrevTool.Key) + 1);
                                // Tools are placed on groups by key, so a saved tool is skipped
                                // entirely unless the manager still holds a tool with that key.
                                if (tlbr.Tools.All.Cast<ToolBase>().Any(t => t.Key == itemTool.Key))
                                {
                                    if (itemTool.IsCustom)
                                    {
                                        var addedTool = allTools.FirstOrDefault( t => t.Key == itemTool.Key );
                                        // A custom tool is inserted by key at the position just
                                        // after the previous saved tool in this group.
                                        rGroup.Tools.InsertTool( iPrevIndex, itemTool.Key );
                                    }
                                    // Visibility and sizes are applied to custom and baseline
                                    // tools alike whenever the group contains the key.
                                    if (rGroup.Tools.Exists(itemTool.Key))
                                    {
                                        ToolBase rTool = rGroup.Tools[itemTool.Key];
                                        // Tool visibility is set on the instance properties as an
                                        // explicit True or False.
                                        rTool.InstanceProps.Visible =
                                            IsVisible(AllowHide, itemTool.Hide) ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
                                        // Each size is written only when the saved value was not
                                        // Default, so sizes that were never stored leave the live
                                        // tool as it is.
                                        if ( itemTool.InstanceMinimumSizeSpecified)
                                            rTool.InstanceProps.MinimumSizeOnRibbon = itemTool.InstanceMinimumSize;
                                        if ( itemTool.InstancePreferredSizeSpecified)
                                            rTool.InstanceProps.PreferredSizeOnRibbon = itemTool.InstancePreferredSize;
                                        if ( itemTool.RibbonMinimumSizeSpecified)
                                            rTool.RibbonCustomizedMinimumSize = itemTool.RibbonMinimumSize;
                                        if ( itemTool.RibbonPreferredSizeSpecified)
                                            rTool.RibbonCustomizedPreferredSize = itemTool.RibbonPreferredSize;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Ends the batch begun at the start; changes made up to here are applied together.
            tlbr.EndUpdate();
        }
        /// <summary>
        /// Hide flags take effect only when hiding is allowed: allowHide false always gives true,
        /// otherwise the result is the inverse of hide.
        /// </summary>
        private bool IsVisible(bool allowHide, bool hide)
        {
            if (!allowHide)
                return true;
            return !hide;
        }

        #endregion

        #region Public Member

        /// <summary>
        /// true to place the quick access toolbar below the ribbon
        /// </summary>
        [XmlAttribute]
        public bool IsQATLocationBelowToolbar { get; set; }

        /// <summary>
        /// ture to allow visibility
        /// </summary>
        [XmlElement]
        public bool AllowHide { get; set; }

        /// <summary>
        /// field to serialize
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeAllowHide()
        {
            // XmlSerializer omits AllowHide when this returns false, so the element appears only
            // when it is true and reads back as false when absent.
            return this.AllowHide;
        }

        /// <summary>
        /// Quick access toolbar tab
        /// </summary>
        public TabGroup TabQAT { get; set; } = new TabGroup();

        /// <summary>
        /// Tab collections
        /// </summary>
        [XmlElement("RibbonTab")]
        public List<Tab> Tabs { get; set; } = new List<Tab>();

        #endregion

        /// <summary>
        /// Serialization object
        /// </summary>
        public class Tab
        {
            /// <summary>
            /// UltraRibbonTab Key 
            /// </summary>
            [XmlAttribute]
            public string Key { get; set; }

            /// <summary>
            /// true for adding 
            /// </summary>
            [XmlAttribute]
            public bool IsCustom { get; set; }

            /// <summary>
            /// true for hiding
            /// </summary>
            [XmlAttribute]
            public bool Hide { get; set; }

            /// <summary>
            /// Caption information
            /// </summary>
            [XmlAttribute]
            public string Info { get; set; }

            /// <summary>
            /// serialize IsCustom field
            /// </summary>
            /// <returns></returns>
            public bool ShouldSerializeIsCustom()
            {
                // IsCustom is written only when true, so unmarked tabs read back as not custom.
                return this.IsCustom;
            }

            /// <summary>
            /// serialize Hide field
            /// </summary>
            /// <returns></returns>
            public bool ShouldSerializeHide()
            {
                // Hide is written only when true; a missing attribute reads back as visible.
                return this.Hide;
            }

            /// <summary>
            /// Group list
            /// </summary>
            [XmlElement("TabGroup")]
            public List<TabGroup> Groups { get; set; } = new List<TabGroup>();
        }

        /// <summary>
        /// UltraRibbonGroup Serialization object
        /// </summary>
        public class TabGroup
        {
            /// <summary>
            /// ribbon group key
            /// </summary>
            [XmlAttribute]
            public string Key { get; set; }
            
            /// <summary>
            /// IsCustom 
            /// </summary>
            [XmlAttribute]
            public bool IsCustom { get; set; }

            /// <summary>
            /// true for hiding ribbon group
            /// </summary>
            [XmlAttribute]
            public bool Hide { get; set; }

            /// <summary>
            /// caption information
            /// </summary>
            [XmlAttribute]
            public string Info { get; set; }

            /// <summary>
            /// IsCustom field
            /// </summary>
            /// <returns></returns>
            public bool ShouldSerializeIsCustom()
            {
                // Same omission rule as for tabs: IsCustom appears only when true.
                return this.IsCustom;
            }

            /// <summary>
            /// Hide field
            /// </summary>
            /// <returns></returns>
            public bool ShouldSerializeHide()
            {
                // Hide is written only when true.
                return this.Hide;
            }

            /// <summary>
            /// tool collection
            /// </summary>
            [XmlElement("GroupTool")]
            public List<TabTool> Tools { get; set; } = new List<TabTool>();
        }

        /// <summary>
        /// Tool serialization object
        /// </summary>
        public class TabTool
        {
            /// <summary>
            /// A null backing field means the size was never set to anything but Default; this
            /// drives the Specified properties and the getter fallback.
            /// </summary>
            [XmlIgnore]
            private RibbonToolSize? _instanceMinimumSize = null;
            [XmlIgnore]
            private RibbonToolSize? _instancePreferredSize = null;
            [XmlIgnore]
            private RibbonToolSize? _ribbonMinimumSize = null;
            [XmlIgnore]
            private RibbonToolSize? _ribbonPreferredSize = null;

            /// <summary>
            /// unique key value in for UltraToolbarsManager
            /// </summary>
            [XmlAttribute]
            public string Key { get; set; }

            /// <summary>
            /// true for tools added by the user
            /// </summary>
            [XmlAttribute]
            public bool IsCustom { get; set; }

            /// <summary>
            /// true for hiding it from UI
            /// </summary>
            [XmlAttribute]
            public bool Hide { get; set; }

            /// <summary>
            /// field holding caption information
            /// </summary>
            [XmlAttribute]
            public string Info { get; set; }

            ///////////////////////////

            /// <summary>
            /// minimum size in instance style
            /// </summary>
            [XmlAttribute]
            public RibbonToolSize InstanceMinimumSize
            {
                // An unset size reads as Default rather than null.
                get { return _instanceMinimumSize ?? RibbonToolSize.Default; }
                set
                {
                    // Default is ignored, so the field stays null. Once a non-Default value is
                    // stored, assigning Default leaves it unchanged.
                    if (value != RibbonToolSize.Default)
                        this._instanceMinimumSize = value;
                }
            }
            /// <summary>
            /// Under XmlSerializer's Specified-member convention, a false value leaves the
            /// attribute out, and ApplyTo uses the same flag to skip applying the size.
            /// </summary>
            [XmlIgnore]
            public bool InstanceMinimumSizeSpecified { get { return _instanceMinimumSize != null; } }

            /// <summary>
            /// prefer size in instance style
            /// </summary>
            [XmlAttribute]
            public RibbonToolSize InstancePreferredSize
            {
                get { return _instancePreferredSize ?? RibbonToolSize.Default; }
                set { if( value != RibbonToolSize.Default)
                        this._instancePreferredSize = value; }
            }
            [XmlIgnore]
            public bool InstancePreferredSizeSpecified { get { return _instancePreferredSize != null; } }

            /// <summary>
            /// minimum size on ribbon
            /// </summary>
            [XmlAttribute]
            public RibbonToolSize RibbonMinimumSize
            {
                get { return _ribbonMinimumSize ?? RibbonToolSize.Default; }
                set { if (value != RibbonToolSize.Default)
                        this._ribbonMinimumSize = value; }
            }
            [XmlIgnore]
            public bool RibbonMinimumSizeSpecified { get { return _ribbonMinimumSize != null; } }

            /// <summary>
            /// prefer size on ribbon
            /// </summary>
            [XmlAttribute]
            public RibbonToolSize RibbonPreferredSize
            {
                get { return _ribbonPreferredSize ?? RibbonToolSize.Default; }
                set { if (value != RibbonToolSize.Default)
                        this._ribbonPreferredSize = value; }
            }
            [XmlIgnore]
            public bool RibbonPreferredSizeSpecified { get { return _ribbonPreferredSize != null; } }

            //////////////////////////////

            /// <summary>
            /// Serialize IsCustom field
            /// </summary>
            /// <returns></returns>
            public bool ShouldSerializeIsCustom()
            {
                // IsCustom is written only when true, matching Tab and TabGroup.
                return this.IsCustom;
            }

            /// <summary>
            /// Serialize Hide field
            /// </summary>
            /// <returns></returns>
            public bool ShouldSerializeHide()
            {
                return this.Hide;
            }
        }
    }
}
