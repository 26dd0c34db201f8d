/*
 * Deserializes an IsyBau import XML file into an Identifikation object. It picks the 2017 or 2006
 * serializer type from the schema string and reads the file with the encoding named in its XML
 * declaration. If deserialization fails, it logs a warning, rewinds the same reader, strips empty
 * elements through an XmlDocument and retries from an in-memory copy. If the retry also fails, the
 * first exception is raised. The list of installed encodings is cached in a static field shared by
 * every instance.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using IdentifikationXml = TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
	internal class IsyBauXmlDeserializer
	{
		#region Fields

		private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.IsyBauXmlModelParsingHandler";

		/// <summary>
		/// Filled on the first encoding lookup and reused by later calls.
		/// </summary>
		private static EncodingInfo[] _encodings;
        #endregion

        #region Methods

        internal IdentifikationXml.Identifikation DeserializeInputFile(string schemaType, string importFileName, DataExchangeContext context)
		{
			// Only the exact string "IsyBau 2017" selects the 2017 type; every other value,
			// "IsyBau 2013" included, uses the 2006 type.
			var xmlSerializer = new XmlSerializer(schemaType == "IsyBau 2017" ? typeof(IdentifikationXml.Identifikation2017) : typeof(IdentifikationXml.Identifikation2006));

			var encoding = GetEncoding(importFileName);
			using (var streamReader = new StreamReader(importFileName, encoding))
			{
				try
				{
					return xmlSerializer.Deserialize(streamReader) as IdentifikationXml.Identifikation;
				}
				catch (Exception ex)
				{
					context.LogWarning(Translation.Msg(CLASS_NAME, "DeserializeInputFile_Invalid", "The source file \"{0}\" is not valid against Isybau schema. Trying to remove empty Xml tags.", importFileName));

					try
					{
						// The retry reuses the reader the failed attempt consumed; the called
						// method rewinds it first.
						var identification = DeserializeIgnoreEmptyXmlTags(xmlSerializer, streamReader);
						context.LogInfo(Translation.Msg(CLASS_NAME, "DeserializeInputFile_Resolved", "Removing empty Xml tags, did resolve the issue with invalid schema information"));
						return identification;
					}
					catch
					{
						// The retry's own exception is dropped so the caller sees why the original
						// file failed.
						throw ex;
					}
				}
			}
		}

		/// <summary>
		/// based on xml encoding specification
		/// </summary>
		private static Encoding GetEncoding(string xmlFile, Encoding defaultEncondig = null)
		{
			// Opens the file separately from the later StreamReader; without an XML declaration
			// the loop reads to the end of the document.
			using (var reader = XmlReader.Create(xmlFile))
			{
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.XmlDeclaration)
					{
						string xmlEncodingSpec = reader.GetAttribute("encoding");
						if (string.IsNullOrEmpty(xmlEncodingSpec))
						{
							break;
						}

						_encodings = _encodings ?? Encoding.GetEncodings();
						// Names are compared case-insensitively, so encoding="UTF-8" matches the
						// entry named utf-8.
						var encodingInfo = _encodings.FirstOrDefault(t => t.Name.Equals(xmlEncodingSpec, StringComparison.OrdinalIgnoreCase));

						if (encodingInfo == null)
						{
							break;
						}

						return encodingInfo.GetEncoding();
					}
				}
			}

			// Reached when there is no declaration, no encoding attribute, or an unknown name;
			// DeserializeInputFile passes no default, so ISO-8859-1 is used.
			return defaultEncondig ?? Encoding.GetEncoding("ISO-8859-1");
		}

		private static IdentifikationXml.Identifikation DeserializeIgnoreEmptyXmlTags(XmlSerializer serializer, StreamReader streamReader)
		{
			// The first Deserialize call consumed the stream; DiscardBufferedData drops
			// already-decoded characters so reading restarts at byte zero.
			streamReader.BaseStream.Position = 0;
			streamReader.DiscardBufferedData();

			// Open output stream for writing
			using (var memoryStream = new MemoryStream())
			{
				// Write the transformed document to the memory stream.
				var xmlWriterSettings = new XmlWriterSettings
				{
					Encoding = streamReader.CurrentEncoding
				};

				// The writer uses the reader's encoding so the declaration written into memory
				// matches the bytes that follow.
				using (var xmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings))
				{
					using (var xmlReader = new XmlTextReader(streamReader))
					{
						xmlReader.WhitespaceHandling = WhitespaceHandling.None;
						xmlReader.XmlResolver = null;
						var xmlDocument = new XmlDocument();
						xmlDocument.XmlResolver = null;
						xmlDocument.Load(xmlReader);

						RemoveEmptyNodes(xmlDocument.DocumentElement, true);

						xmlDocument.WriteTo(xmlWriter);
					}
				}

				// Reading from the memory stream.
				memoryStream.Position = 0;

				// Rereads the cleaned document from the start of the memory stream.
				using (XmlTextReader xmlReader = new XmlTextReader(memoryStream))
				{
					xmlReader.WhitespaceHandling = WhitespaceHandling.None;
					xmlReader.XmlResolver = null;
					return serializer.Deserialize(xmlReader) as IdentifikationXml.Identifikation;
				}
			}
		}

		/// <summary>
		/// Removes descendants that have no children, no attributes and only whitespace text, so
		/// &lt;A&gt;&lt;B/&gt;&lt;/A&gt; under the root loses B and then A; the node passed in is
		/// never removed.
		/// </summary>
		private static void RemoveEmptyNodes(XmlNode node, bool recursive = false)
		{
			if (node.HasChildNodes)
			{

				// The backwards loop deletes the empty tags
				var maxChildIndex = node.ChildNodes.Count - 1;
				// Going from the last index down keeps the indices of unvisited children valid
				// after a removal.
				for (int i = maxChildIndex; i >= 0; i--)
				{
					var child = node.ChildNodes[i];

					if (child.HasChildNodes)
					{
						// Children are cleaned first, so a parent emptied by this call is caught
						// by the check below in the same pass.
						RemoveEmptyNodes(child, recursive);
					}

					if (!child.HasChildNodes)
					{
						// Non-element nodes return null Attributes, which compares false here.
						var hasAttributes = child.Attributes?.Count > 0;

						if (!hasAttributes && string.IsNullOrWhiteSpace(child.InnerText))
						{
							node.RemoveChild(child);
						}
					}
				}
			}
		}
		#endregion
	}
}
