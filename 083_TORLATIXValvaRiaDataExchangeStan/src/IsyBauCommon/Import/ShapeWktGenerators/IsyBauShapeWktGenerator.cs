/*
 * Abstract base for turning an IsyBau asset into a WKT shape string. Proceed acts as the factory.
 * Only an asset with Knoten data gets a node generator; a null asset or one without Knoten yields
 * null. Subclasses receive the standard name through the protected constructor.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using System;
using System.Security.Cryptography;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.ShapeWktGenerators
{
    abstract class IsyBauShapeWktGenerator
    {                
        internal abstract String GenerateShapeWkt(Boolean isCon);

        internal String StandardName { get; set; }

        internal static IsyBauShapeWktGenerator? Proceed(AbwassertechnischeAnlageType? asset, string standardName) 
        {
            if (asset?.Knoten != null)
            {
                return IsyBauNodeShapeWktGenerator.New(asset, standardName);
            }
            else 
            {
                return null;
            }
        }     
        
        protected IsyBauShapeWktGenerator(string standardName) 
        {
            StandardName = standardName;
        }       
    }
        
}
