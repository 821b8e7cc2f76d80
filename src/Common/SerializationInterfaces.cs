/*
 * Contracts for writing and restoring an object's state, either through a binary Stream or through
 * a LINQ to XML element.
 */
using System.IO;
using System.Xml.Linq;

namespace Common
{
	public interface ISerializable
	{
		void Serialize(Stream s);
		void Deserialize(Stream s);
	}

	public interface IXmlSerializable
	{
		XElement Serialize();
		void Deserialize(XElement xml);
	}
}
