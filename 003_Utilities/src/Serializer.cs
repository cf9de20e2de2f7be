/*
 * Serializes objects to XML and back with XmlSerializer; the shorter overloads build a serializer
 * or a reader/writer and pass everything to the two TextWriter/TextReader methods.
 */
using System.IO;
using System.Xml.Serialization;

namespace Utilities
{
	public static class Serializer
	{
		public static void SerializeToXml<T>(T t, Stream stream)
		{
			SerializeToXml(new XmlSerializer(typeof (T)), t, stream);
		}

		public static T DeserializeFromXml<T>(Stream stream)
		{
			return DeserializeFromXml<T>(new XmlSerializer(typeof (T)), stream);
		}

		public static void SerializeToXml<T>(T t, TextWriter textWriter)
		{
			SerializeToXml(new XmlSerializer(typeof(T)), t, textWriter);
		}

		public static T DeserializeFromXml<T>(TextReader textReader)
		{
			return DeserializeFromXml<T>(new XmlSerializer(typeof (T)), textReader);
		}

		public static void SerializeToXml<T>(XmlSerializer serializer, T t, Stream stream)
		{
			// The StreamWriter uses its default encoding, and closing it below also closes the
			// caller's stream.
			SerializeToXml(serializer, t, new StreamWriter(stream));
		}

		public static T DeserializeFromXml<T>(XmlSerializer serializer, Stream stream)
		{
			return DeserializeFromXml<T>(serializer, new StreamReader(stream));
		}

		public static void SerializeToXml<T>(XmlSerializer serializer, T t, TextWriter textWriter)
		{
			serializer.Serialize(textWriter, t);
			// Closing flushes buffered output, so neither the writer nor its stream can be used
			// afterwards.
			textWriter.Close();
		}

		public static T DeserializeFromXml<T>(XmlSerializer deserializer, TextReader textReader)
		{
			var result = (T) deserializer.Deserialize(textReader);
			// Closing the reader also closes any stream beneath it.
			textReader.Close();
			return result;
		}
	}
}
