/*
 * Creates a key below HKEY_LOCAL_MACHINE and then grants the Everyone group full control over it,
 * inherited by subkeys. PrepareInitialRegistryConfig runs the two steps in order, stops if
 * creation fails, and maps each outcome to a status value. Before the new rule is added, the key's
 * access list is reordered into canonical order when needed. Exceptions in either step are caught
 * and surface only through the returned status.
 */
using Microsoft.Win32;
using System;
using System.Security.AccessControl;
using System.Security.Principal;

namespace TORLATIX.Licensing.RegConfig
{
    public class RegistryTools
    {
        #region Typen
        /// <summary>
        /// Outcome of PrepareInitialRegistryConfig; each error value names the step that failed.
        /// </summary>
        public enum RegistryConfigStatus
        {
            Success,
            CreateRegistryKeyError,
            ChangingAccessRuleError
        }
        #endregion

        #region Öffentliche Methoden
        public static RegistryConfigStatus PrepareInitialRegistryConfig(string registryKey)
        {
            // Creation runs first because the access step opens the existing key; a missing key
            // there ends in a caught exception and false.
            if (CreateInitialRegistryKeyAndEntries(registryKey))
            {
                if (SetFullAccessForKey(registryKey))
                    return RegistryConfigStatus.Success;
                else
                    return RegistryConfigStatus.ChangingAccessRuleError;
            }
            else
            {
                return RegistryConfigStatus.CreateRegistryKeyError;
            }
        }
        #endregion

        #region Private Methoden
        private static bool CreateInitialRegistryKeyAndEntries(string regKey)
        {
            try
            {

                // CreateSubKey also opens an existing key, so rerunning on a prepared machine
                // still succeeds; writing below HKEY_LOCAL_MACHINE needs administrative rights,
                // and a denial ends in the catch.
                RegistryKey key = Registry.LocalMachine.CreateSubKey(regKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
                key.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool SetFullAccessForKey(string regKey)
        {
            try
            {
                // Vollzugriff für alle Benutzer
                SecurityIdentifier worldSid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                // The well-known world SID is translated to its account name, which the rule
                // constructor below takes as a string.
                NTAccount worldAccount = worldSid.Translate(typeof(NTAccount)) as NTAccount;

                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(regKey, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    RegistrySecurity rs = key.GetAccessControl();
                    
                    // Done before AddAccessRule so the new rule joins a list already in canonical
                    // order.
                    CanonicalizeDacl(rs);

                    RegistryAccessRule rule = new RegistryAccessRule(worldAccount.ToString(),
                         RegistryRights.FullControl,
                         InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                         PropagationFlags.None,
                         AccessControlType.Allow);

                    rs.AddAccessRule(rule);

                    key.SetAccessControl(rs);
                }
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the access list of the given security object in the order explicit deny,
        /// explicit object deny, explicit allow, explicit object allow, then inherited entries,
        /// keeping each group's relative order, and writes it back via SDDL.
        /// </summary>
        static void CanonicalizeDacl(NativeObjectSecurity objectSecurity)
        {
            if (objectSecurity == null)
                throw new ArgumentNullException("objectSecurity");

            if (objectSecurity.AreAccessRulesCanonical)
                return;

            // DACLs are a list of ACEs. If the list is not canonicalized, the user is 
            // likely to encounter this error: "The permissions on key are incorrectly 
            // ordered, which may cause some entries to be ineffective." In order to avoid
            // this error, this function sorts existing registry ACEs' into a canonical list.
            RawSecurityDescriptor descriptor = new RawSecurityDescriptor
                (objectSecurity.GetSecurityDescriptorSddlForm(AccessControlSections.Access));

            System.Collections.Generic.List<CommonAce> implicitDenyDacl = new System.Collections.Generic.List<CommonAce>();
            System.Collections.Generic.List<CommonAce> implicitDenyObjectDacl = new System.Collections.Generic.List<CommonAce>();
            System.Collections.Generic.List<CommonAce> inheritedDacl = new System.Collections.Generic.List<CommonAce>();
            System.Collections.Generic.List<CommonAce> implicitAllowDacl = new System.Collections.Generic.List<CommonAce>();
            System.Collections.Generic.List<CommonAce> implicitAllowObjectDacl = new System.Collections.Generic.List<CommonAce>();

            foreach (CommonAce commonAce in descriptor.DiscretionaryAcl)
            {
                // Inherited entries go last regardless of type, since canonical order puts them
                // after every explicit entry.
                if ((commonAce.AceFlags & AceFlags.Inherited) == AceFlags.Inherited)
                {
                    inheritedDacl.Add(commonAce);
                    continue;
                }

                // Any other explicit type matches no case and is not kept, which the count check
                // below catches.
                switch (commonAce.AceType)
                {
                    case AceType.AccessAllowed:
                        implicitAllowDacl.Add(commonAce);
                        break;

                    case AceType.AccessDenied:
                        implicitDenyDacl.Add(commonAce);
                        break;

                    case AceType.AccessAllowedObject:
                        implicitAllowObjectDacl.Add(commonAce);
                        break;

                    case AceType.AccessDeniedObject:
                        implicitDenyObjectDacl.Add(commonAce);
                        break;
                }
            }

            int aceIndex = 0;
            RawAcl newDacl = new RawAcl(descriptor.DiscretionaryAcl.Revision, descriptor.DiscretionaryAcl.Count);

            implicitDenyDacl.ForEach(x => newDacl.InsertAce(aceIndex++, x));
            implicitDenyObjectDacl.ForEach(x => newDacl.InsertAce(aceIndex++, x));
            implicitAllowDacl.ForEach(x => newDacl.InsertAce(aceIndex++, x));
            implicitAllowObjectDacl.ForEach(x => newDacl.InsertAce(aceIndex++, x));
            inheritedDacl.ForEach(x => newDacl.InsertAce(aceIndex++, x));

            // If an entry was dropped, the object is left unchanged; for example five entries with
            // one of an unsorted type give index four and an early return.
            if (aceIndex != descriptor.DiscretionaryAcl.Count)
            {
                return;
            }

            descriptor.DiscretionaryAcl = newDacl;

            // Only the access section is written back to the object in memory; the caller's
            // SetAccessControl saves it to the key.
            objectSecurity.SetSecurityDescriptorSddlForm(descriptor.GetSddlForm(AccessControlSections.Access), AccessControlSections.Access);
        }
        #endregion
    }
}
