/*
 * Pairs an observation with a flag telling whether it is new; the constructor sets both, and
 * neither can be changed from outside the class.
 */
using System;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;

public class ObservationChangedData
{
	public ObservationChangedData(IObservation observation, Boolean isNewObservation)
	{
		Observation = observation;
		IsNewObservation = isNewObservation;
	}

	public IObservation Observation { get; private set; }
	public Boolean IsNewObservation { get; private set; }
}
