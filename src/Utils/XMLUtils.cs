using System.Xml;

namespace EmfAddin.Utils
{
    /// <summary>
    /// Extension methods that read XmlNode attributes. A null node or a missing attribute falls
    /// back to the caller's default instead of failing.
    /// </summary>
    public static class XMLUtils
    {
        public static int GetAttributeValueInt(this XmlNode node, string attributeName, int defaultValue)
        {
            // The default goes through string form so that both paths share one parse. For
            // example, a default of 5 with no attribute parses "5" back to 5.
            var value = GetAttributeValue(node, attributeName, defaultValue.ToString());
            // int.Parse throws when a present attribute is not a valid integer.
            return int.Parse(value);
        }
        public static string GetAttributeValue(this XmlNode node, string attributeName, string defaultValue)
        {
            if (node != null)
            {
                var attribute = node.Attributes[attributeName];
                if (attribute != null)
                {
                    return attribute.InnerText;
                }
            }
            return defaultValue;
        }
    }
}
