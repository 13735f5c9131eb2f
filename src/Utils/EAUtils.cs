/*
 * Helpers for the EA automation objects. SQLQuery2 runs a repository query and parses the XML it
 * returns into "Row" elements. The GetChildElementValue overloads then read column values from
 * those rows, falling back to defaults when a row or column is missing. The tagged-value helpers
 * share GetFirstTaggedValue, which matches names case-sensitively and returns the first match when
 * a name occurs more than once. ParseStereotypes and HasStereotype treat a stereotype string as a
 * comma-separated list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace EmfAddin.Utils
{
	public static class EAUtils
	{
        public const string STEREOTYPE_SEPARATOR = "::";

        public static IEnumerable<XElement> SQLQuery2(this EA.Repository repository, string sqlQuery)
        {
            // The result is XML text. XDocument.Parse throws if it is not well formed.
            var result = repository.SQLQuery(sqlQuery);
            var document = XDocument.Parse(result);
            return document.GetEARows();
        }

        public static IEnumerable<XElement> GetEARows(this XDocument document)
        {
            // Descendants matches "Row" elements at any depth, not only direct children of the
            // root.
            return document.Descendants("Row");
        }

        public static string GetChildElementValue(this XElement parent, string childName)
        {
            return GetChildElementValue(parent, childName, string.Empty);
        }

        public static string GetChildElementValue(this XElement parent, string childName, string defaultValue)
        {
            if (parent != null)
            {
                XElement element = parent.Element(childName);
                if (element is null)
                {
                    return defaultValue;
                }
                else
                {
                    return element.Value;
                }
            }
            else
            {
                return defaultValue;
            }
        }

        public static int GetChildElementValueAsInt(this XElement parent, string childName)
        {
            var value = GetChildElementValue(parent, childName);
            // A missing column gives an empty string, so it yields 0, the same as a non-numeric
            // value. For example, "12" gives 12 and "abc" gives 0.
            return int.TryParse(value, out int n) ? n : 0;
        }

        public static IList<string> ParseStereotypes(string stereotypeEx)
        {
            if (stereotypeEx is null || stereotypeEx.Length < 1)
            {
                return new List<string>();
            }
            else
            {
                // Entries are not trimmed, so "a, b" yields "a" and " b".
                return stereotypeEx.Split(',').ToList();
            }
        }

        public static bool SetFirstTaggedValueValue(this EA.Element element, string name, string value)
        {
            if (element != null)
            {
                // An existing tag is reused. Otherwise a new one is added, so repeated calls
                // update one tag rather than creating duplicates.
                var taggedValue = GetFirstTaggedValue(element, name) ?? element.TaggedValues.AddNew(name, null);
                taggedValue.Value = value;
                // The method returns whatever Update reports, so false can mean either a null
                // element or a failed save.
                return taggedValue.Update();
            }
            else
            {
                return false;
            }
        }

        public static string GetFirstTaggedValueValue(this EA.Element element, string name)
        {
            var taggedValue = GetFirstTaggedValue(element, name);
            // Returns null when the tag is absent, which distinguishes an absent tag from an empty
            // value.
            return taggedValue?.Value;
        }

        public static EA.TaggedValue GetFirstTaggedValue(this EA.Element element, string name)
        {
            if (element != null)
            {
                // The collection is refreshed before the scan, so tags added since it was last
                // loaded are found.
                element.TaggedValues.Refresh();
                foreach (EA.TaggedValue taggedValue in element.TaggedValues)
                {
                    if (string.Equals(name, taggedValue.Name))
                    {
                        return taggedValue;
                    }
                }
            }
            return null;
        }

        public static bool HasStereotype(this EA.Package package, string stereotype)
        {
            if (package != null)
            {
                // An exact, untrimmed match is required against each comma-separated entry.
                return package.StereotypeEx.Split(',').Any(s => s == stereotype);
            }
            else
            {
                return false;
            }
        }
	}
}
