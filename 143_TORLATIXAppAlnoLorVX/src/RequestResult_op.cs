/*
 * Enumerates request result kinds with explicit values, where zero is the unknown default.
 */
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Forms;

namespace TORLATIX.App.AlnoLor.VX
{
    public enum RequestResult_op
    {
        unknown = 0,
        currentsection = 1,
        getSectionMeasurement = 2,
    }
}
