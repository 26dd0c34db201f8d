/*
 * Holds a session identifier and the list of products attached to it.
 */
using System.Collections.Generic;

namespace TORLATIX.Net.Licensing.Models
{
    public class SessionModel
    {
        public string Id { get; set; }
        public List<Product> Products { get; set; }
    }
}
