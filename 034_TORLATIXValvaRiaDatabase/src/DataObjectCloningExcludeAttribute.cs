/*
 * Declares an empty attribute class that carries no data or members.
 */
using System;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Database
{
    public class DataObjectCloningExcludeAttribute : Attribute
    {
    }
}
