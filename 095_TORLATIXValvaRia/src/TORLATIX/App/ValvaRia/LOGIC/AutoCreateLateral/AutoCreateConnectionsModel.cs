/*
 * Holds the shared state for one automatic connection-creation run: the observation being
 * processed and its lateral observations, the lateral section, the nodes, the main-pipe node keys,
 * a set of names not to use, and result flags. The class only stores values and has no behaviour.
 * Title and CommonErrorMessage are static initialisers, so they are looked up through Translation
 * once, when the type is first used.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;

using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.LOGIC.AutoCreateLateral
{
    public class AutoCreateConnectionsModel
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Plugin.PluginAutoCreateConnectionsModel";

        public string PluginFolder { get; set; }
        public string ConfigFolder { get; set; }

        public SECOBS Observation { get; set; }

        /// <summary>
        /// Starts as an empty list, so it is not null unless a caller assigns null.
        /// </summary>
        public List<SECOBS> LateralObservations { get; set; } = new List<SECOBS>();

        public SECTION Lateral { get; set; }

        public Func<Type,EntityObject> NewObjectCreatorMethod { get; set; }

        public int? Counter { get; set; }

        public NODE ConnectionNode { get; set; }

        public NODE ConnectorNode { get; set; }

        public string MainPipeUpperNodeKey { get; set; }

        public string MainPipeLowerNodeKey { get; set; }

        /// <summary>
        /// A public field that starts empty. Code holding this model can add to it or replace it.
        /// </summary>
        public HashSet<string> ForbiddenNames = new HashSet<string>();

        public static string Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Title", "Auto create connections");

        public static string CommonErrorMessage = TORLATIX.Core.Translation.Msg(CLASS_NAME, "CommonErrorMessage2",
            "Naming pattern could not be applied and default settings has been used");

        public bool HasNodeNameChanges { get; set; }

        public bool HasNodeNamesTrimmed { get; set; }

        public bool ErrorOccured { get; set; }
    }
}
