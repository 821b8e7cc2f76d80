/*
 * The same Stream and XElement serialization contracts as in Common, declared again under GALLERA;
 * the two sets are separate types.
 */
using System.IO;
using System.Xml.Linq;

namespace GALLERA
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
