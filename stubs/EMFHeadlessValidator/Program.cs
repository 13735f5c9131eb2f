// A stand-in for EMFHeadlessValidator, the outside program that "Validate Model" runs, not that
// program itself: it opens the model file named by its argument, checks each package carrying
// Ecore Profile::EPackage and prints its diagnostics as one XML document.
using Mono.Data.Sqlite;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace EMFHeadlessValidator
{
    public static class Program
    {
        private const string EPACKAGES = "SELECT p.Package_ID, p.Name, " +
            "(SELECT Value FROM t_objectproperties t WHERE t.Object_ID = o.Object_ID AND t.Property = 'NS_URI'), " +
            "(SELECT Value FROM t_objectproperties t WHERE t.Object_ID = o.Object_ID AND t.Property = 'NS_Prefix') " +
            "FROM (t_package p INNER JOIN t_object o ON o.ea_guid = p.ea_guid) INNER JOIN t_xref x ON x.Client = p.ea_guid " +
            "WHERE x.Name = 'Stereotypes' AND instr(x.Description, @stereotype) > 0 ORDER BY p.Package_ID";

        /// <summary>
        /// Prints the diagnostics, or a single OK diagnostic. A path that is no model file gives a
        /// message on standard error, nothing on standard output and exit code 1.
        /// </summary>
        public static int Main(string[] args)
        {
            XElement diagnostics = new XElement("diagnostics");
            try
            {
                using (SqliteConnection connection = new SqliteConnection("Data Source=" + args[0] + ";FailIfMissing=True"))
                using (SqliteCommand command = new SqliteCommand(EPACKAGES, connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@stereotype", "FQName=Ecore Profile::EPackage;");
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string[] values = Enumerable.Range(1, 3).Select(i => reader.IsDBNull(i) ? null : reader.GetString(i)).ToArray();
                            foreach (string message in Check(values[0], values[1], values[2]).Where(message => message != null))
                            {
                                diagnostics.Add(new XElement("diagnostic", new XAttribute("severity", "ERROR"),
                                    new XAttribute("message", message), new XAttribute("type", "package"), new XAttribute("id", reader.GetInt32(0))));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            if (!diagnostics.HasElements)
            {
                diagnostics.Add(new XElement("diagnostic", new XAttribute("severity", "OK")));
            }
            Console.WriteLine(diagnostics);
            return 0;
        }

        private static string[] Check(string name, string nsUri, string nsPrefix)
        {
            return new[]
            {
                Regex.IsMatch(name ?? "", @"^[\p{L}\p{Nl}\p{Sc}\p{Pc}][\p{L}\p{Nl}\p{Sc}\p{Pc}\p{Nd}\p{Mn}\p{Mc}]*$")
                    ? null : "The name of EPackage '" + name + "' is not a well-formed Java identifier.",
                CheckTag(name, "NS_URI", nsUri, "a well-formed absolute URI", Uri.IsWellFormedUriString(nsUri, UriKind.Absolute)),
                CheckTag(name, "NS_Prefix", nsPrefix, "an XML NCName that does not start with 'xml'",
                    nsPrefix != null && nsPrefix.Length > 0 && XmlConvert.IsStartNCNameChar(nsPrefix[0]) && nsPrefix.All(XmlConvert.IsNCNameChar)
                    && !nsPrefix.StartsWith("xml", StringComparison.OrdinalIgnoreCase)),
            };
        }

        private static string CheckTag(string package, string tag, string value, string form, bool wellFormed)
        {
            if (value == null)
            {
                return "EPackage '" + package + "' has no " + tag + ".";
            }
            if (value.Length == 0)
            {
                return "The " + tag + " of EPackage '" + package + "' is empty.";
            }
            return wellFormed ? null : "The " + tag + " '" + value + "' of EPackage '" + package + "' is not " + form + ".";
        }
    }
}
