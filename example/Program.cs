/*
 * Loads the XML file named by the first argument and prints the converted JSON.
 */
using LibXMLToJSON;
using System;
using System.Xml;

namespace Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(args[0]);
            Console.WriteLine(XMLToJSON.ToJSON(doc));
        }
    }
}
