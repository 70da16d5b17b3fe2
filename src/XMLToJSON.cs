/*
 * Recursively turns an XML element tree into nested JSON objects, each with "_name", an optional
 * "_attrs" map of attribute strings and an optional "_content". "_content" holds either an array
 * of converted child elements or the element's joined text.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Text;
using System.Xml;

namespace LibXMLToJSON
{
    public class XMLToJSON
    {
        /// <summary>
        /// Private, so the class is used only through its static methods.
        /// </summary>
        private XMLToJSON()
        {
        }

        public static JObject ToJSON(XmlDocument xml)
        {
            // Only the root element is converted, so nodes outside it, such as top-level comments,
            // are left out.
            return ToJSON(xml.DocumentElement);
        }

        public static JObject ToJSON(XmlElement xml)
        {

            JObject root = new JObject();
            root.Add("_name", new JValue(xml.Name));

            if (xml.Attributes.Count > 0)
            {
                JObject attrs = new JObject();
                foreach (XmlAttribute attr in xml.Attributes)
                {
                    // Keys use qualified names, so a namespace declaration appears as "xmlns:a".
                    attrs.Add(attr.Name, new JValue(attr.Value));
                }
                root.Add("_attrs", attrs);
            }

            bool findText = false;
            bool findElem = false;
            foreach (XmlNode child in xml.ChildNodes)
            {
                // Only text, CDATA and entity-reference nodes count as text, so whitespace
                // nodes and comments never set findText.
                if (child is XmlText || child is XmlCDataSection)
                    findText = true;
                else if (child is XmlEntityReference)
                    findText = true;
                else if (child is XmlElement)
                    findElem = true;
            }

            JToken cv;
            // Child elements take priority: for <p>a<b/>c</p>, "_content" holds only the <b>
            // object, and "a" and "c" are dropped.
            if (findElem)
            {
                JArray children = new JArray();
                foreach (XmlNode child in xml.ChildNodes)
                {
                    if (child is XmlElement)
                    {
                        children.Add(ToJSON((XmlElement)child));
                    }
                }
                cv = children;
            }
            else if (findText)
            {
                StringBuilder content = new StringBuilder();
                foreach (XmlNode child in xml.ChildNodes)
                {
                    if (child is XmlText || child is XmlCDataSection)
                    {
                        // Text pieces join in document order, so text "a" followed by CDATA "b"
                        // gives "ab".
                        content.Append(child.InnerText);
                    }
                    else if (child is XmlEntityReference)
                    {
                        content.Append(child.InnerText);
                    }
                }
                cv = new JValue(content.ToString());
            }
            else
            {
                cv = null;
            }

            // Leaving out the key means <x/> or <x> </x> converts to just {"_name":"x"}.
            if (cv != null)
                root.Add("_content", cv);

            return root;
        }

    }
}
