// A stand-in for Enterprise Architect's Repository, not EA itself: it reads and writes a SQLite model
// file with EA's table and column names at every call, and hands what belongs to EA's window to
// MainWindow. It lets the add-in's code run; it is no modeller.
using EA;
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace EAStandIn
{
    public class ModelRepository : Repository
    {
        private readonly SqliteConnection connection;
        private readonly MainWindow window;

        /// <summary>
        /// The technology document that EA_OnInitializeTechnologies returned; SynchProfile reads it.
        /// </summary>
        public string Technology;

        /// <summary>
        /// The item selected in the project browser, as GetContextItem hands it on.
        /// </summary>
        public object ContextItem;
        public ObjectType ContextType;

        static ModelRepository()
        {
            SqliteFunction.RegisterFunction(typeof(JetLike));
        }

        public ModelRepository(string modelFile, MainWindow window)
        {
            ConnectionString = Path.GetFullPath(modelFile);
            connection = new SqliteConnection("Data Source=" + ConnectionString + ";FailIfMissing=True");
            connection.Open();
            this.window = window;
        }

        public string ConnectionString { get; }

        public ObjectType GetContextItem(out object Item)
        {
            Item = ContextItem;
            return ContextType;
        }

        public void RefreshOpenDiagrams(bool FullReload) { window.RefreshLabels(); }
        public void ShowInProjectView(object Item) { window.ShowInBrowser(Item); }
        public int IsTabOpen(string TabName) { return window.IsTabOpen(TabName); }
        public object AddTab(string TabName, string ControlID) { return window.AddTab(TabName, ControlID); }
        public void ActivateTab(string Name) { window.ActivateTab(Name); }
        public object AddWindow(string WindowName, string ControlID) { return window.AddWindow(WindowName, ControlID); }
        public void CreateOutputTab(string Name) { window.CreateOutputTab(Name); }
        public void EnsureOutputVisible(string Name) { window.EnsureOutputVisible(Name); }
        public void ClearOutput(string Name) { window.ClearOutput(Name); }
        public void WriteOutput(string Name, string Text, int ID) { window.WriteOutput(Name, Text, ID); }

        // The model holds no attributes, methods, connectors or diagrams.
        public object GetAttributeByID(int AttributeID) { return null; }
        public object GetMethodByID(int MethodID) { return null; }
        public Connector GetConnectorByID(int ConnectorID) { return null; }
        public void OpenDiagram(int DiagramID) { }
        public object GetDiagramByID(int DiagramID) { return null; }

        public Element GetElementByID(int ElementID)
        {
            string guid = Scalar("SELECT ea_guid FROM t_object WHERE Object_ID = @p0", ElementID) as string;
            return guid == null ? null : new ModelElement(this, ElementID, guid);
        }

        public Element GetElementByGuid(string guid)
        {
            object id = Scalar("SELECT Object_ID FROM t_object WHERE ea_guid = @p0", guid);
            return id == null ? null : new ModelElement(this, Convert.ToInt32(id), guid);
        }

        public Package GetPackageByID(int PackageID)
        {
            string guid = Scalar("SELECT ea_guid FROM t_package WHERE Package_ID = @p0", PackageID) as string;
            return guid == null ? null : new ModelPackage(this, PackageID, guid);
        }

        public Package GetPackageByGuid(string GUID)
        {
            object id = Scalar("SELECT Package_ID FROM t_package WHERE ea_guid = @p0", GUID);
            return id == null ? null : new ModelPackage(this, Convert.ToInt32(id), GUID);
        }

        /// <summary>
        /// Runs the SQL as given and answers in EA's form, one Row a record and one element a column.
        /// </summary>
        public string SQLQuery(string SQL)
        {
            XElement data = new XElement("Data");
            using (SqliteCommand command = Command(SQL))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    data.Add(new XElement("Row", Enumerable.Range(0, reader.FieldCount)
                        .Select(i => new XElement(reader.GetName(i), reader.GetValue(i)))));
                }
            }
            return new XElement("EADATA", new XElement("Dataset_0", data)).ToString();
        }

        /// <summary>
        /// Gives each element that carries Profile::Stereotype the tagged values that the stereotype
        /// defines in the technology, with their default, and leaves those it has.
        /// </summary>
        public void SynchProfile(string Profile, string Stereotype)
        {
            IEnumerable<XElement> tags = XDocument.Parse(Technology).Descendants("UMLProfile")
                .Single(profile => (string)profile.Element("Documentation").Attribute("name") == Profile)
                .Descendants("Stereotype").Single(stereotype => (string)stereotype.Attribute("name") == Stereotype)
                .Descendants("Tag");
            string carriers = "SELECT o.Object_ID FROM t_object o INNER JOIN t_xref x ON x.Client = o.ea_guid " +
                "WHERE x.Name = 'Stereotypes' AND instr(x.Description, @p0) > 0";
            foreach (object[] row in Rows(carriers, "FQName=" + Profile + "::" + Stereotype + ";"))
            {
                foreach (XElement tag in tags)
                {
                    Execute("INSERT INTO t_objectproperties (Object_ID, Property, Value) SELECT @p0, @p1, @p2 " +
                        "WHERE NOT EXISTS (SELECT 1 FROM t_objectproperties WHERE Object_ID = @p0 AND Property = @p1)",
                        row[0], (string)tag.Attribute("name"), (string)tag.Attribute("default") ?? "");
                }
            }
        }

        /// <summary>
        /// The names of the stereotypes in an element's Stereotypes row, comma-separated.
        /// </summary>
        public string GetStereotypes(string guid)
        {
            return string.Join(",", StereotypeGroups(guid).Keys);
        }

        /// <summary>
        /// Rewrites an element's Stereotypes row to the names given, keeping the FQName of each name
        /// that stays.
        /// </summary>
        public bool SetStereotypes(string guid, string stereotypeEx)
        {
            IDictionary<string, string> groups = StereotypeGroups(guid);
            string description = string.Concat(stereotypeEx.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(name => groups.ContainsKey(name) ? groups[name] : "@STEREO;Name=" + name + ";@ENDSTEREO;"));
            return Execute("UPDATE t_xref SET Description = @p1 WHERE Client = @p0 AND Name = 'Stereotypes'", guid, description) == 1;
        }

        private IDictionary<string, string> StereotypeGroups(string guid)
        {
            string description = Scalar("SELECT Description FROM t_xref WHERE Client = @p0 AND Name = 'Stereotypes'", guid) as string;
            return Regex.Matches(description ?? "", "@STEREO;Name=([^;]*);.*?@ENDSTEREO;").Cast<Match>()
                .ToDictionary(group => group.Groups[1].Value, group => group.Value);
        }

        public object Scalar(string sql, params object[] values)
        {
            using (SqliteCommand command = Command(sql, values))
            {
                object value = command.ExecuteScalar();
                return value is DBNull ? null : value;
            }
        }

        public int Execute(string sql, params object[] values)
        {
            using (SqliteCommand command = Command(sql, values))
            {
                return command.ExecuteNonQuery();
            }
        }

        public List<object[]> Rows(string sql, params object[] values)
        {
            List<object[]> rows = new List<object[]>();
            using (SqliteCommand command = Command(sql, values))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            }
            return rows;
        }

        private SqliteCommand Command(string sql, params object[] values)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return command;
        }
    }

    /// <summary>
    /// SQLite's LIKE with the rules of EA's Jet repositories, for which the add-in writes its SQL:
    /// '*' and '?' are the wildcards and case is ignored. SQLite calls like(pattern, value).
    /// </summary>
    [SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class JetLike : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            string pattern = "^" + Regex.Escape(Convert.ToString(args[0])).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return Regex.IsMatch(Convert.ToString(args[1]), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline) ? 1 : 0;
        }
    }
}
