namespace TORLATIX.App.ValvaRia.VX.LOGIC.Observations
{
	/// <summary>
	/// Immutable outcome of a distance update; each flag reports one kind of field that was
	/// written, so callers can refresh only what changed.
	/// </summary>
	internal class SetDistanceResult
	{
		public SetDistanceResult( bool observationDistanceUpdated, bool mainObjectLengthUpdated, bool inspectedLengthUpdated )
		{
			this.ObservationDistanceUpdated = observationDistanceUpdated;
			this.MainObjectLengthUpdated = mainObjectLengthUpdated;
			this.InspectedLengthUpdated = inspectedLengthUpdated;
		}


		/// <summary>
		/// Gets a value indicating whether  distance field [either Observation] has been updated
		/// </summary>
		public bool ObservationDistanceUpdated { get; }

		/// <summary>
		/// Gets a value indicating whether mainObjectLength has been updated
		/// </summary>
		public bool MainObjectLengthUpdated { get; }

		/// <summary>
		/// Gets a value indicating whether PipeLength or RealLength ( as inspected length ) have been updated
		/// </summary>
		public bool InspectedLengthUpdated { get; }
	}
}
