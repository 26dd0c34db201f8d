/*
 * Maps each configured group name to the codes of the catalog entries that the group's classes
 * refer to. For each class key, the catalog tree is searched top-down: code classes, then base
 * classes, then nested char classes. A matching node adds the codes of every char class beneath
 * it, and its own code too if it is a char class. The sets drop codes gathered more than once.
 */
using TORLATIX.ValvaRia.Reporting.Synthesis.CatalogGroups;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Reporting.Synthesis
{
    internal class CatalogInformationHelper
    {
        public static Dictionary<string, HashSet<string>> GetGroupsCodes(CatalogInformation catalogInformation, CatalogGroupConfiguration catalogConfiguration) {
            Dictionary<string, HashSet<string>> dict = new Dictionary<string, HashSet<string>>();
            foreach (var group in catalogConfiguration.Groups) {
                // Add throws if two configured groups have the same name.
                dict.Add(group.Name, GetObservationsCodesWhichBelongsToGroup(group, catalogInformation)); 
            }
            return dict;
        }

        private static HashSet<string> GetObservationsCodesWhichBelongsToGroup (CatalogGroup catalogGroup, CatalogInformation catalogInformation) {
            HashSet<string> codes = new HashSet<string>();
            foreach (var catalogClass in catalogGroup.CatalogClasses) {
                foreach (var codeClass in catalogInformation.CodeClasses) {
                    // A match on a whole code class collects everything under it and ends the scan
                    // of the remaining code classes for this catalog class.
                    if (catalogClass.Key.Equals(codeClass.Key))
                    {
                        GetOpCodes(codeClass, codes);
                        break;
                    }
                    // Without a top-level match, the key is looked for deeper inside this code
                    // class before moving on.
                    FindInCodeClass(catalogClass, codeClass, codes);
                }
            }
            return codes;
        }

        private static void FindInCodeClass(CatalogClass catalogClass, CatalogCodeClassGroup codeClass, HashSet<string> set) {
            foreach (var codeBase in codeClass.CatalogBaseClasses) {
                // A base-class match collects its subtree and ends this method. A match found only
                // deeper returns from the deeper call alone, so later base classes are still
                // scanned.
                if (codeBase.Key.Equals(catalogClass.Key)) {
                    GetOpCodes(codeBase, set);
                    return;
                }
                FindInBaseCode(catalogClass, codeBase, set);
            }
            return;
        }

        private static void FindInBaseCode(CatalogClass catalogClass, CatalogBaseClassGroup codeBase, HashSet<string> set) {
            foreach (var charClass in codeBase.CatalogCharClasses) {
                if (charClass.Key.Equals(catalogClass.Key)) {
                    GetOpCodes(charClass, set);
                    return;
                }
                FindInCharClass(catalogClass, charClass, set);
            }
            return;
        }
        
        /// <summary>
        /// Depth-first over nested char classes; recursion ends at char classes without children.
        /// </summary>
        private static void FindInCharClass(CatalogClass catalogClass, CatalogCharClassGroup parentCharCatalog, HashSet<string> set) {
            foreach (var charClass in parentCharCatalog.CatalogCharClasses) {
                if (charClass.Key.Equals(catalogClass.Key)) { 
                    GetOpCodes(charClass, set); 
                    return;
                }
                FindInCharClass(catalogClass, charClass, set);
            }
        }

        /// <summary>
        /// Code and base classes carry no code of their own, so only the char classes below them
        /// add entries.
        /// </summary>
        private static void GetOpCodes(CatalogCodeClassGroup codeClass, HashSet<string> set) {
            foreach (var codeBase in codeClass.CatalogBaseClasses) {
                GetOpCodes(codeBase, set);
            }
        }

        private static void GetOpCodes(CatalogBaseClassGroup baseClass, HashSet<string> set) {
            foreach (var charClass in baseClass.CatalogCharClasses) { 
                    GetOpCodes(charClass, set);
            }
        }

        private static void GetOpCodes(CatalogCharClassGroup parentCharClass, HashSet<string> set) {
            set.Add(parentCharClass.Code);
            foreach ( var charClass in parentCharClass.CatalogCharClasses) { 
                GetOpCodes(charClass, set);
            }
        }
    }
}
