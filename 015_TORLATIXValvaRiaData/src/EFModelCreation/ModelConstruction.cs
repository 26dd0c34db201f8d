/*
 * Builds new entity objects with default values. CreateNewInstace creates the instance, sets the
 * primary key property named by DataDescriptor to a fresh Guid, then passes the object to a
 * per-type initializer chosen by its concrete type. Several initializers first call
 * DefaultConstructor, which fills each non-V_ property ending in _Key, _Type or _TimeStamp with
 * placeholder values, and then overwrite specific fields. CreateNewInstanceFromType reaches the
 * generic path through reflection when the type is known only at runtime.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace TORLATIX.ValvaRia.Data.EFModelCreation
{
    internal static class ModelConstruction
    {
        /// <summary>
        /// Caches, per type name, the property names DefaultConstructor fills, so each type's
        /// properties are scanned by reflection only once; types with the same Name share one
        /// entry.
        /// </summary>
        static readonly Dictionary<string, string[]> _keyAndType = new Dictionary<string, string[]>();

        public static EntityObject CreateNewInstanceFromType(Type type)
        {
            // Closes the generic method over the runtime type; MakeGenericMethod throws unless the
            // type derives from EntityObject and has a parameterless constructor.
            return (EntityObject)typeof(ModelConstruction).GetMethod("CreateNewInstace").MakeGenericMethod(type).Invoke(null, null);
        }

        public static T CreateNewInstace<T>() where T : EntityObject, new()
        {
            var type = typeof(T);
            var newInstance = new T();
            string primaryKeyName = DataDescriptor.Instance.GetPropertyNamePrimaryKey(type.Name);
            // Skipped when no primary key name is known, which leaves that property at its
            // default.
            if (!string.IsNullOrEmpty(primaryKeyName))
                PropertyCallAdapterProvider<T>.GetInstance(primaryKeyName).InvokeSet(newInstance, Guid.NewGuid());
            // Only the first matching branch runs; any other entity type gets just the Guid key.
            if (newInstance is SECTION section)
            {
                SECTIONConstructor(section);
            }
            else if (newInstance is SECINSP secinsp)
            {
                SECINSPConstructor(secinsp);
            }
            else if (newInstance is NODE node)
            {
                NODEConstructor(node);
            }
            else if (newInstance is NODINSP nodinsp)
            {
                NODINSPConstructor(nodinsp);
            }
            else if (newInstance is JOB job)
            {
                JOBConstructor(job);
            }
            else if (newInstance is OPERATOR op)
            {
                OPERATORConstructor(op);
            }
            else if (newInstance is PARTICIPANT pa)
            {
                PARTICIPANTConstructor(pa);
            }
            return newInstance;
        }

        public static void DefaultConstructor<T>(this T newInstance) where T : EntityObject, new()
        {
            var type = typeof(T);
            //Key, type, and timestamp properties 

            if (!_keyAndType.TryGetValue(type.Name, out string[] keysAndTypes))
            {
                // Properties starting with V_ are excluded even when they end in a matching
                // suffix.
                keysAndTypes = type.GetProperties()
                   .Where(prop => !prop.Name.StartsWith("V_") && (prop.Name.EndsWith("_Key") || prop.Name.EndsWith("_Type") || prop.Name.EndsWith("_TimeStamp")))
                   .Select(prop => prop.Name).ToArray();

                _keyAndType.Add(type.Name, keysAndTypes);
            }

            foreach (var name in keysAndTypes)
            {
                // For OPERATOR, OP_Key would receive "New operator"; _Type properties get "UKN"
                // and _TimeStamp properties the current local time.
                if (name.EndsWith("_Key"))
                    PropertyCallAdapterProvider<T>.GetInstance(name).InvokeSet(newInstance, "New " + type.Name.ToLower());
                else if (name.EndsWith("_Type"))
                    PropertyCallAdapterProvider<T>.GetInstance(name).InvokeSet(newInstance, "UKN");
                else if (name.EndsWith("_TimeStamp"))
                    PropertyCallAdapterProvider<T>.GetInstance(name).InvokeSet(newInstance, DateTime.Now);
            }
        }


        public static void SECTIONConstructor(this SECTION section)
        {
            section.DefaultConstructor();
            section.OBJ_FlowDir = 1; // flow in flow direction
            section.OBJ_Length = 0m;
            // These assignments come after DefaultConstructor so they replace its placeholder type
            // and key.
            section.OBJ_Type = "SEC";
            section.OBJ_Key = AutoNaming.DefaultInstance.GetDefaultSectionKey(new Dictionary<string, string>(), false, AutoNaming.DefaultInstance.GetDefaultIfEmptyAutonamingFormat());
        }

        public static void SECINSPConstructor(this SECINSP secInsp)
        {
            // Unlike SECTION and NODE, this initializer does not call DefaultConstructor, so key
            // and timestamp properties keep their defaults.
            secInsp.INS_InspectedLength = 0m;
            secInsp.INS_Type = "TVI"; // visual inspection
            secInsp.INS_SortOrder = 1; // no sort (two inspections cannot have sort order 0)
        }

        public static void NODEConstructor(this NODE node)
        {
            node.DefaultConstructor();
            node.OBJ_Type = "NOD";
            node.OBJ_Key = AutoNaming.DefaultInstance.GetDefaultNodeKey(new Dictionary<string, string>(), AutoNaming.DefaultInstance.GetDefaultIfEmptyAutonamingFormat());
        }

        public static void NODINSPConstructor(this NODINSP nodInsp)
        {
            nodInsp.INS_Type = "TVI"; // visual inspection
            nodInsp.INS_InspectedLength = 0m;
            nodInsp.INS_SortOrder = 1; // no sort (two inspections cannot have sort order 0)
        }

        public static void JOBConstructor(this JOB job)
        {
            // DefaultConstructor is also skipped here; only these two fields are set.
            job.JOB_IsDefault = false;
            job.JOB_Type = "TVI";
        }

        public static void OPERATORConstructor(this OPERATOR oper)
        {
            // Must run before the copy below so OP_Name1 takes the generated placeholder key
            // rather than the earlier value.
            oper.DefaultConstructor();
            //Ha van key, akkor van name. Hogu is, ezért az alap viselkedést kell felülcsapni.
            oper.OP_Name1 = oper.OP_Key;
        }

        public static void PARTICIPANTConstructor(this PARTICIPANT participant)
        {
            participant.DefaultConstructor();
            // Same pattern as OPERATOR: the name mirrors the placeholder key that
            // DefaultConstructor has just set.
            participant.P_Name1 = participant.P_Key;
        }
    }
}
