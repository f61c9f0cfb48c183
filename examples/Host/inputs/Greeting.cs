// A script for the example host's script job (019 Scriptor): compiled at run time, one method called by name.
using System.Xml;

public class Greeting
{
    public string Hello(string name)
    {
        return "Hello, " + name + "!";
    }

    public string CountOrders(string xml)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        return doc.GetElementsByTagName("Order").Count + " order(s)";
    }
}
