/*
 * Callback signature for reporting an EntityError against the entity identified by a Guid.
 */
namespace TORLATIX.ValvaRia.MQData;

public delegate void ReportEntityError(Guid guid, EntityError errorid);
