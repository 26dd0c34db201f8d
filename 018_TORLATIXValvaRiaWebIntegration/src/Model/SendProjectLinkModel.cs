/*
 * Identifies a project link and the receiver it is sent to.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class SendProjectLinkModel
    {
        public Guid Id { get; set; }
        public Guid ProjectId { get; set; }
        public string Receiver { get; set; }
    }
}
