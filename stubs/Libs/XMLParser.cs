// Stand-in for the Mono-style XMLParser helper: XML text to a System.Security.SecurityElement tree, read with System.Xml.
using System.Security;
using System.Xml;

public class XMLParser
{
    // .NET's own SecurityElement.FromString gives null, so the tree is built from an XmlDocument.
    public static SecurityElement LoadXML(string xml)
    {
        if (string.IsNullOrEmpty(xml)) return null;
        var doc = new XmlDocument();
        doc.LoadXml(xml);
        return ToElement(doc.DocumentElement);
    }

    static SecurityElement ToElement(XmlElement x)
    {
        var e = new SecurityElement(x.Name);
        foreach (XmlAttribute a in x.Attributes) e.AddAttribute(a.Name, SecurityElement.Escape(a.Value));
        string text = null;
        foreach (XmlNode n in x.ChildNodes)
        {
            if (n is XmlElement) e.AddChild(ToElement((XmlElement)n));
            else if (n is XmlText || n is XmlCDataSection) text += n.Value;
        }
        if (text != null) e.Text = SecurityElement.Escape(text);
        return e;
    }
}
