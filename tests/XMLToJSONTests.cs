/*
 * Compares converter output with expected JSON by deep token equality, for a whole document and
 * for single elements.
 */
using Newtonsoft.Json.Linq;
using System.Xml;
using Xunit;

namespace LibXMLToJSON.Tests
{
    public class XMLToJSONTests
    {
        [Fact]
        public void ConvertsDocument()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<a id=\"1\"><b>hi</b><c/></a>");
            JObject expected = JObject.Parse(
                "{\"_name\":\"a\",\"_attrs\":{\"id\":\"1\"},\"_content\":[{\"_name\":\"b\",\"_content\":\"hi\"},{\"_name\":\"c\"}]}");
            Assert.True(JToken.DeepEquals(expected, XMLToJSON.ToJSON(doc)));
        }

        /// <summary>
        /// In these cases, text beside a child element is dropped, an entity reference expands and
        /// joins adjacent text, and CDATA merges with text while comments vanish.
        /// </summary>
        [Theory]
        [InlineData("<a>x<b/>y</a>", "{\"_name\":\"a\",\"_content\":[{\"_name\":\"b\"}]}")]
        [InlineData("<!DOCTYPE a [<!ENTITY e \"Y\">]><a>x&e;</a>", "{\"_name\":\"a\",\"_content\":\"xY\"}")]
        [InlineData("<a>x<![CDATA[<y>]]><!-- c --> </a>", "{\"_name\":\"a\",\"_content\":\"x<y>\"}")]
        public void ConvertsContentRules(string xml, string json)
        {
            XmlDocument doc = new XmlDocument();
            // Keeps the whitespace-only text before the closing tag, so the third case checks that
            // it is left out.
            doc.PreserveWhitespace = true;
            doc.LoadXml(xml);
            Assert.True(JToken.DeepEquals(JObject.Parse(json), XMLToJSON.ToJSON(doc.DocumentElement)));
        }
    }
}
