// Stand-in for Elecard's MPEG player ActiveX control (MpegPlayer.dll, namespace Elecard) as the scan explorer's players
// (101 clsElecardPlayer, ESM cVideoPlayer) drive it: load the control from its file, get its parameter interface, set
// and read parameters by their GUIDs, register for notifications. A video player is not rebuilt: the control keeps the
// parameter values handed to it and returns them, decodes and shows nothing and sends no notification.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Elecard
{
    /// <summary>The filter graph states the player reports.</summary>
    public enum GraphState { NOT_RUNNING = 0, PAUSED = 1, RUNNING = 2 }

    public class AXPlayerControl : IDisposable
    {
        private readonly ModuleConfig m_Config = new ModuleConfig();

        /// <summary>The control of that file; null when there is no such file.</summary>
        public static AXPlayerControl LoadFromFile(string fileName) => File.Exists(fileName) ? new AXPlayerControl() : null;

        public ModuleConfig GetPlayerConfigInterface() => m_Config;

        public void Dispose() { }
    }

    public class ModuleConfig : IDisposable
    {
        private readonly Dictionary<Guid, object> m_Values = new Dictionary<Guid, object>();
        private readonly List<ModuleCallbackNotify> m_Notifies = new List<ModuleCallbackNotify>();

        public bool SetParamValue(ref Guid parameter, object value)
        {
            m_Values[parameter] = value;
            return true;
        }

        public object GetParamValue(ref Guid parameter, object index) => m_Values.TryGetValue(parameter, out object v) ? v : null;

        /// <summary>Applies the values set; they are kept as they were set, so nothing more happens.</summary>
        public void CommitChanges() { }

        public void RegisterForNotifies(ModuleCallbackNotify notify) => m_Notifies.Add(notify);

        public void UnRegisterFromNotifies(ModuleCallbackNotify notify) => m_Notifies.Remove(notify);

        public void Dispose() => m_Notifies.Clear();
    }

    public class ModuleCallbackNotify : IDisposable
    {
        public delegate void ModuleNotifyEventHandler(ArrayList guidList);

        public event ModuleNotifyEventHandler ModuleNotify;

        public void Dispose() => ModuleNotify = null;
    }
}
