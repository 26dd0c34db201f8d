/*
 * Declares a progress callback taking a current value, a maximum and log text.
 */
using TORLATIX.Core_VX;
using TORLATIX.ValvaRia.Business;
using Chilkat;
using System.Net.NetworkInformation;

namespace TORLATIX.ValvaRia.Transfer
{
    public delegate void ProgressBarEventHandler(int value, int max, string progressLog);


}
