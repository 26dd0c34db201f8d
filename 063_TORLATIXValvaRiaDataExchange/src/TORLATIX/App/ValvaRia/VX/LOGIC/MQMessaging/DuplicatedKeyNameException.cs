/*
 * An exception that carries the key name found to be duplicated, with the same generic message on
 * every instance.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    public class DuplicatedKeyNameException : Exception
    {
        public string DuplicatedKeyName { get; private set; }

        public DuplicatedKeyNameException(string duplicatedKeyName) : base("Duplicated Key Name Exception")
        {
            DuplicatedKeyName = duplicatedKeyName;
        }
    }
}
