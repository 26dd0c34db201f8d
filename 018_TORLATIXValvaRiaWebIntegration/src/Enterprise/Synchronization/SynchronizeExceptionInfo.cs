/*
 * Carries a single Exception object and nothing else.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.Synchronization {
	public class SynchronizeExceptionInfo {

		public Exception Exception { get; set; }
	}
}
