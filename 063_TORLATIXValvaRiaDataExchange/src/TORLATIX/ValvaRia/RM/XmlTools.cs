/*
 * Extension methods that turn any object into XML, either as a string or into a stream or
 * StringWriter, using an XmlSerializer built for the static type T, and that parse XML text back
 * into a T; the string-returning ToXml calls the StringWriter overload and returns that writer's
 * buffer.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.RM
{
	public static class XmlTools
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string ToXml<T>(this T input)
		{
			using (var stringwriter = new System.IO.StringWriter())
			{
				input.ToXml(stringwriter);
				return stringwriter.ToString();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ToXml<T>(this T objectToSerialize, Stream stream)
		{
			new XmlSerializer(typeof(T)).Serialize(stream, objectToSerialize);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ToXml<T>(this T objectToSerialize, StringWriter writer)
		{
			new XmlSerializer(typeof(T)).Serialize(writer, objectToSerialize);
		}

		//XmlString'i Nesne'ye dönüştürür.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static T ToObject<T>(this string xmlString)
		{
			T obj = default(T);

			XmlSerializer ser = new XmlSerializer(typeof(T));

			System.IO.StringReader rdr = new System.IO.StringReader(xmlString);

			// The reader ignores DTDs and has no resolver, so DOCTYPE declarations are skipped and
			// no external entities or files are fetched while parsing.
			XmlReader xmlReader = XmlReader.Create(rdr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null });

			object result = ser.Deserialize(xmlReader);

			// If deserialization yields null or something that is not a T, the method returns
			// default(T), which is null for reference types, instead of throwing.
			if (result != null && result is T)
			{
				obj = (T)result;
			}
			rdr.Close();
			return obj;
		}
	}
}
