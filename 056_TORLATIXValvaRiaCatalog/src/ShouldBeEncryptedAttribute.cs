/*
 * A marker attribute with no members, used on catalog properties.
 */
using System;

namespace TORLATIX.ValvaRia.Catalog
{

    class ShouldBeEncryptedAttribute : Attribute
    {
    }
}
