/*
 * Presents a GlassScreen window as a device that is shown, ticked and closed, with no functions or
 * values. Init_Instance closes any earlier window, creates and shows a new one, and marks the
 * connection up. BackgroundTask_Instance forwards each background tick to the window, and
 * Shutdown_Instance closes it. Every function and value query returns RET_FUNCVAL_NSUP, and
 * GetValue_Instance returns -999999.0 marked invalid.
 */
using System.IO.Ports;
using ValvaRia.VideoInterfaces;

using TORLATIX.Core;


namespace TORLATIX.MiraRio
{
	/// <summary>
	/// Summary description for GlassScreen.
	/// </summary>
	internal class Device_GlassScreen : DeviceBase
	{
		private const string CLASS_NAME = "Device_GlassScreen";

		GlassScreen m_Screen;

		#region | declaration internal |
		
		internal override global::ValvaRia.VideoInterfaces.ReturnCodes PreInit_Instance()
		{
			return global::ValvaRia.VideoInterfaces.ReturnCodes.RET_OK;
		}
		
		internal override global::ValvaRia.VideoInterfaces.ReturnCodes Init_Instance()
		{
			// Closing the previous window first means a repeated Init_Instance leaves only one
			// window open.
			if(m_Screen != null)
			{
				m_Screen.Close();
				m_Screen = null;
			}

			m_Screen = new GlassScreen();
			m_Screen.Show();
			// This class sets the connection flag here and nowhere clears it.
			m_ConnectionFlag = true;
			return ReturnCodes.RET_OK;
		}


		internal override void Shutdown_Instance()
		{
			if(m_Screen != null)
			{
				m_Screen.Close();
				m_Screen = null;
			}
		}


		internal override ReturnCodes CheckFunction_Instance(Functions functionID)
		{
			return ReturnCodes.RET_FUNCVAL_NSUP;
		}

		internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s )
		{
			switch(functionID)
			{
				default:
					return ReturnCodes.RET_FUNCVAL_NSUP;
			}

		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="valueID"></param>
		/// <returns></returns>
		internal override ReturnCodes CheckValue_Instance(Values valueID)
		{
			return ReturnCodes.RET_FUNCVAL_NSUP;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="valueID"></param>
		/// <returns></returns>
		internal override ReturnCodes CheckValueSet_Instance(Values valueID)
		{
			return ReturnCodes.RET_FUNCVAL_NSUP;
		}


		/// <summary>
		/// Get Values
		/// </summary>
		/// <param name="valueID"></param>
		/// <param name="IsValid"></param>
		/// <returns></returns>
		internal override double GetValue_Instance( Values valueID, out bool IsValid )
		{
			IsValid = false;
			return -999999.0;
		}


		internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
		{
			return MeasuringUnits.METER;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="valueID"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		internal override ReturnCodes SetValue_Instance(Values valueID, double value)
		{
			return ReturnCodes.RET_FUNCVAL_NSUP;
		}

		internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
		{
			return new ObjectTableEntry(objectID);
		}


		#endregion
		
		#region | methods private |


		#endregion
		
		#region | methods internal |
		/// <summary>
		/// 
		/// </summary>
		/// <param name="TickCount"></param>
		internal override void BackgroundTask_Instance(int TickCount)
		{
			// Ticks arriving before Init_Instance or after Shutdown_Instance find m_Screen null
			// and do nothing.
			if(m_Screen != null)
				m_Screen.Tick();
		}
		#endregion

	}
}
