/*
 * Contract for types that load their settings from one XmlNode.
 */
using System.Xml;

public interface IXmlCofig
{
    void Load(XmlNode node);
}
