/*
 * Adds a Company property that hides the inherited one, so each has separate storage.
 */
using System;

namespace Web.CommonModels.Models
{
    [Serializable]
    public class ExtendedUserModel : ApplicationUserModel
    {
        public CompanyModel Company { get; set; }
    }
}
