/*
 * Supplies the fixed list of built-in naming patterns. Each entry has exactly one variant, which
 * sets an upper pattern, a lower pattern and a LowerNodeType. HasUpperNodePattern and
 * HasLowerNodePattern are therefore true for every entry. GetConnectionVariantByType always
 * returns that single variant, whether or not the type matches, because the fallback to the last
 * variant reaches the same object. The brace placeholders are kept as literal text here; this list
 * only stores them.
 */
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure
{
    public static class NamingPatternsProvider
    {
        /// <summary>
        /// A public static mutable field. It is built once and shared by every caller, including
        /// AutoCreateConnectionsViewModel.AvailablePatterns, so changes to it or its entries last
        /// for the whole process.
        /// </summary>
        public static List<NamingPatternModel> AvailablePatterns = new List<NamingPatternModel>()
        {
            new NamingPatternModel()
            {
                // Name is the text shown for each entry, because NamingPatternModel.ToString
                // returns it.
                Name = "Auto Increment",
                Variants = new List<ConnectionVariant>()
                {
                    new ConnectionVariant()
                    {
                        // The first three entries, and the last three, all use this upper pattern.
                        // They differ only in their lower pattern and type.
                        UpperNodeNamePattern = "NOD_{#seq(00000)}",
                        LowerNodeNamePattern = "CN{#seq(00000)}",
                        LowerNodeType = "BR"
                    }
                }
            },
            new NamingPatternModel()
            {
                Name = "Generic",
                Variants = new List<ConnectionVariant>()
                {
                    new ConnectionVariant()
                    {
                        // The lower pattern here and in most later entries contains the {NOD}
                        // placeholder. The third entry adds {SEC} after it.
                        UpperNodeNamePattern = "NOD_{#seq(00000)}",
                        LowerNodeNamePattern = "CN_{NOD}",
                        LowerNodeType = "BR"
                    }
                }
            },
            new NamingPatternModel()
            {
                Name = "DDMS",
                Variants = new List<ConnectionVariant>()
                {
                    new ConnectionVariant()
                    {
                        // Together with the two entries after it, this is one of only three
                        // entries whose LowerNodeType is "CN". The others use "BR".
                        UpperNodeNamePattern = "NOD_{#seq(00000)}",
                        LowerNodeNamePattern = "CN_{NOD}_{SEC}",
                        LowerNodeType = "CN"
                    }
                }
            },
            new NamingPatternModel()
            {
                Name = "DanDas",
                Variants = new List<ConnectionVariant>()
                {
                    new ConnectionVariant()
                    {
                        // This upper pattern is the lower pattern with "-T" appended. It is the
                        // first entry that does not share the common upper pattern.
                        UpperNodeNamePattern = "{SEC}-{#str(0):INSDIS}-{#str(00):INSCLK}-T",
                        LowerNodeNamePattern = "{SEC}-{#str(0):INSDIS}-{#str(00):INSCLK}",
                        LowerNodeType = "CN"
                    }
                }
            },
            new NamingPatternModel()
            {
                Name = "DanDas2",
                Variants = new List<ConnectionVariant>()
                {
                    new ConnectionVariant()
                    {
                        // Matches the entry before it, except that {SEC} is replaced by
                        // {SECSNOD}-{SECENOD} in both patterns.
                        UpperNodeNamePattern = "{SECSNOD}-{SECENOD}-{#str(0):INSDIS}-{#str(00):INSCLK}-T",
                        LowerNodeNamePattern = "{SECSNOD}-{SECENOD}-{#str(0):INSDIS}-{#str(00):INSCLK}",
                        LowerNodeType = "CN"
                    }
                }
            },
            new NamingPatternModel()
            {
                Name = "PrilaVex",
                Variants = new List<ConnectionVariant>()
                {
                    new ConnectionVariant()
                    {
                        UpperNodeNamePattern = "NOD_{#seq(00000)}",
                        LowerNodeNamePattern = "JN_{NOD}",
                        LowerNodeType = "BR"
                    }
                }
            },
            new NamingPatternModel()
            {
                Name = "MiveNia",
                Variants = new List<ConnectionVariant>()
                {
                    new ConnectionVariant()
                    {
                        // The only lower pattern that applies #sub(1) to {NOD}. The entry after it
                        // instead puts a literal prefix in front of {NOD}.
                        UpperNodeNamePattern = "NOD_{#seq(00000)}",
                        LowerNodeNamePattern = "D{#sub(1):NOD}",
                        LowerNodeType = "BR"
                    }
                }
            },
            new NamingPatternModel()
            {
                Name = "Ixdavel",
                Variants = new List<ConnectionVariant>()
                {
                    new ConnectionVariant()
                    {
                        UpperNodeNamePattern = "NOD_{#seq(00000)}",
                        LowerNodeNamePattern = "ZZ{NOD}",
                        LowerNodeType = "BR"
                    }
                }
            }
        };
    }
}
