using TORLATIX.ValvaRia.Data;
using System;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// Base for records filled by name-matched copying from other objects or DataRows. Sources are
    /// applied in argument order, so when several sources share a property name the last one wins.
    /// Null sources are skipped.
    /// </summary>
    public abstract class WCEntityObjectBase
    {
        /// <summary>
        /// Kopíruje hodnoty vlastností třídy s identickými jmény ze zadaných objektů a nebo objektů dat (DataRow).
        /// Kopírují se jen veřejné vlastnosti s podporou zápisu
        /// </summary>
        /// <param name="sourceObjs">Zdrojové objektu s veřejnýmy vlastnostmi pro kopírování hodnot s identickými názvy.</param>
        /// <returns>Stejný objekt s nově nastavenými hodnotami vlastností</returns>
        public WCEntityObjectBase CopyProperties(params Object[] sourceObjs)
        {
            /// Převezmu si seznam vlastností v cílovém objektu
            System.Reflection.PropertyInfo[] destProperties = GetType().GetProperties();
            /// procházím všechny zadané objekty
            foreach (Object sourceObj in sourceObjs)
            {
                /// Pokud není objekt null
                if (sourceObj != null)
                {
                    /// Určuju typ zdrojového objektu
                    Type sourceObjType = sourceObj.GetType();

                    /// Procházím vlastnosti v cílovém objektu
                    foreach (var destProperty in destProperties)
                    {
                        // pokud je mezi zdrojovými prvky daná atribut ExcludeFromClonning tak se vlastnost nekopíruje
                        if (destProperty.GetCustomAttributes(typeof(DataObjectCloningExcludeAttribute), true)?.Length > 0)
                            continue;

                        /// Určuju jestli je stejná vlastnost i ve zdrojovém objektu -> do proměnné si nastavím info o zdrojové vlastnosti
                        System.Reflection.PropertyInfo sourceObjTypeProperty = sourceObjType.GetProperty(destProperty.Name);
                        /// Ofiltruju jestli je zdrojová vlastnost null a že je nastavená na podporu zápisu a čtení
                        if (sourceObjTypeProperty != null && sourceObjTypeProperty.CanRead && destProperty.CanWrite)
                        {
                            // Any failure while reading or assigning one property is swallowed, so
                            // a bad value leaves that property unchanged and the remaining
                            // properties still get copied. For example, a null source value cannot
                            // be assigned to a value-type property.
                            try
                            {
                                /// Při kopírování může selhat kopírování pokud zdrojová vlastnost nemá nastavenou hodnotu - např. nastavení null hodnoty u číselného datového typu
                                destProperty.SetValue(this, sourceObjTypeProperty.GetValue(sourceObj, null), null);
                            }
                            catch
                            {
                                // po nastavením hodnoty na DBNull tato část kódování selhává
                            }
                        }
                    }
                }
            }
            // Returning the same instance lets a new record be created and filled in one
            // expression.
            return this;
        }
        /// <summary>
        /// Kopíruje hodnoty vlastností třídy s identickými jmény ze zadaných objektů a nebo objektů dat (DataRow).
        /// Kopírují se jen veřejné vlastnosti s podporou zápisu.
        /// </summary>
        /// <param name="sourceTables">Zdrojové řádky dat (DataRow) pro kopírování hodnot vlastností s identickými názvy.</param>
        /// <returns>Stejný objekt s nově nastavenými hodnotami vlastností.</returns>
        public WCEntityObjectBase CopyProperties(params System.Data.DataRow[] sourceTables)
        {
            /// Převezmu si seznam vlastností v cílovém objektu
            System.Reflection.PropertyInfo[] destProperties = GetType().GetProperties();
            /// procházím všechny zadané zdrojové objekty
            foreach (System.Data.DataRow sourceTable in sourceTables)
            {
                /// Pokud není objekt null
                if (sourceTable != null)
                {
                    /// Procházím všechny veřejné vlastnosti v cílovém objektu -> do proměnné si nastavím info o vlastnosti
                    foreach (var p in destProperties)
                    {
                        // Only ArgumentException is swallowed. The DataRow indexer throws it when
                        // no column has the property's name, and SetValue throws it when the
                        // column value cannot be assigned, such as DBNull into an int. Any other
                        // exception still reaches the caller. Later rows overwrite values set by
                        // earlier ones.
                        try
                        {
                            /// Určuji jestli je ve zdrojovém objektu prvek se stejným jménem
                            /// Natvrdo nastavuji vždy overwrite
                            p.SetValue(this, sourceTable[p.Name], null);
                        }
                        /// Ošetřuje jestli se liší datové typy - v tomto případě je potřeba udělat konverze ručně
                        catch (ArgumentException) { };
                    }
                }
            }
            // Same instance as the receiver. Columns with no matching property are ignored, and
            // properties with no matching column keep their previous value.
            return this;
        }
    }
}
