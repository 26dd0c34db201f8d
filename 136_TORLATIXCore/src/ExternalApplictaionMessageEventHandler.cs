/*
 * Declares a callback type that takes an enum message kind and a parameter string.
 */
using System;

namespace TORLATIX.Core
{
	public delegate void ExternalApplictaionMessageEventHandler(Enum messageType, string parameters);
}
