/*
 * Declares a scheduler that runs an action once or repeatedly, delays it, and cancels it.
 */
using System;

namespace LicenseClient
{

	internal interface IActionScheduler
	{
		
		
		void ScheduleOnce(System.Action action);
		
		
		void Cancel();
		
		
		void ScheduleAction(System.Action action);
		
		
		void ScheduleRepeatingAction(System.Action action);
		
		
		void Delay(System.TimeSpan delay);
	}
}
