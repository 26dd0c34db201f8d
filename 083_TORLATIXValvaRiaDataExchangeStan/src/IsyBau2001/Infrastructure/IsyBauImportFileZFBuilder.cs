/*
 * Turns a byte array into an Identifikation object graph with XmlSerializer. The bytes are wrapped
 * in a MemoryStream, read through a StreamReader and deserialized in one pass. Each Parse call
 * builds a new stream and a new serializer, so the builder can be parsed more than once. If
 * Deserialize throws on bad XML, the using block still disposes the stream.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Infrastructure
{
    public class IsyBauImportFileZFBuilder
    {
        private readonly Byte[] m_data;

        // ----------------------------------------------------------------------------------------
        // Constructor
        // ----------------------------------------------------------------------------------------
        public IsyBauImportFileZFBuilder(Byte[] data)
        {
            m_data = data;
        }

        // ----------------------------------------------------------------------------------------
        // Parse
        // ----------------------------------------------------------------------------------------
        public Identifikation Parse()
        {
            Identifikation fileZf;
            using (var memoryStream = new MemoryStream(m_data))
            {
                var reader = new StreamReader(memoryStream);
                var zfSerializer = new XmlSerializer(typeof(Identifikation));
                fileZf = (Identifikation)zfSerializer.Deserialize(reader);
                
                reader.Close();
            }
            
            return fileZf;
        }
    }
}
