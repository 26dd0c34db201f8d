/*
 * Master-data block with an integer-typed type code (values in StammdatentypConsts) and four
 * string fields for construction, geometry, rehabilitation and surroundings.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class StammType {
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Stammdatentyp { get; set; }
        
        public string Bautechnik { get; set; }
        
        public string Geometrie { get; set; }
        
        public string Sanierung { get; set; }
        
        public string Umfeld { get; set; }

        /// <summary>
        /// Codes "1" and "2" for Stammdatentyp, held as strings to match the property.
        /// </summary>
        public class StammdatentypConsts
        {
            public const string BautechnischerBestand = "1";
            
            public const string HydraulischesOder = "2";
            
           
        }
    }
}
