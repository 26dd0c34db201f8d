using System;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    /// <summary>Basic info about validation to run, from existing ValvaRia 9.0</summary>
    internal class ValidationInfo
    {
        /// <summary>All remaining fields are now readonly...</summary>
        internal readonly Guid ObjectToValidate;
        internal readonly bool IsJobPosOnly;
        internal readonly bool IsSection;
        internal readonly bool IsLateral;
        internal readonly bool IsNode;
        /// <summary>
        /// Set once in the constructor, so copies made from this data keep these flags unchanged.
        /// </summary>
        internal readonly bool SkipObjectType;

        /// <summary>Ctor</summary>
        internal ValidationInfo(Guid objectToValidate, bool isSection, bool isLateral, bool isNode, bool isJobPosOnly, bool skipObjectType)
        {
            IsSection = isSection;
            IsLateral = isLateral;
            IsNode = isNode;
            IsJobPosOnly = isJobPosOnly;
            ObjectToValidate = objectToValidate;
            //Skip object type passed by user when valdating position, only valdates chars for that image, but if the position is new the image is not saved
            SkipObjectType = skipObjectType;
        } // of constructor
    } // of clas
}
