/*
 * Declares the paused and running states of a TOF, and the interface each simulator offers: init
 * on a COM port, ticks, close.
 */
using System.IO.Ports;

namespace OSD_Simulator
{
    enum TofState { NotStarted,Running,Paused}     // TOF state

    
    internal interface IOSDSimulators
    {
        bool LoggingBK { set; }
        bool LogSerialData { set; }

        string InclinationUnit { get; }

        int LastActivityTime { get; }

        bool Init(int COMPort);

        void Close();

        void DoTick();
    }
}
