/*
 * Finds packages with the EPackage stereotype of the Ecore Profile that lack the NS_Prefix or
 * NS_URI tagged value. Check reads one row per package and tagged value, sorted by package id so
 * that the rows of each package are next to each other, collects each package's names into a set
 * and checks it when the id changes and once more after the last row. Resolve synchronises the
 * profile's EPackage stereotype across the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EA;
using System.Xml.Linq;
using EmfAddin.Utils;

namespace EmfAddin.IntegrityChecks.Core
{
    public class EPackageTaggedValuesIntegerityCheck
    {
        private readonly Repository repository;

        public EPackageTaggedValuesIntegerityCheck(Repository repository)
        {
            this.repository = repository;
        }

        public IList<EPackageTaggedValueProblem> Check()
        {
            IList<EPackageTaggedValueProblem> issues = new List<EPackageTaggedValueProblem>();
            string sql = "SELECT p.Package_ID, p.Name, t.Property " +
                "FROM ((t_package p INNER JOIN t_object o ON p.ea_guid = o.ea_guid) INNER JOIN t_xref x ON p.ea_guid = x.Client) INNER JOIN t_objectproperties t ON t.Object_ID = o.Object_ID " +
                "WHERE x.Description LIKE '*Ecore Profile::EPackage*' " +
                "ORDER BY p.Package_ID";

            // pid 0 means no package has been read yet, so the first row starts a group without
            // checking one.
            int pid = 0;
            string pname = null;
            ISet<string> propertyNames = null;
            IEnumerable<XElement> result = repository.SQLQuery2(sql);
            foreach (var element in result)
            {
                // check integrity
                int ID = element.GetChildElementValueAsInt("Package_ID");
                string name = element.GetChildElementValue("Name");
                string property = element.GetChildElementValue("Property");
                // A new id closes the previous package: for rows (5, NS_URI), (5, Other), (7,
                // NS_Prefix), (7, NS_URI), reaching 7 reports NS_Prefix for package 5.
                if (pid != ID)
                {
                    if (pid != 0)
                    {
                        if (!propertyNames.Contains("NS_Prefix"))
                        {
                            issues.Add(new EPackageTaggedValueProblem(pid, pname, "NS_Prefix"));
                        }
                        if (!propertyNames.Contains("NS_URI"))
                        {
                            issues.Add(new EPackageTaggedValueProblem(pid, pname, "NS_URI"));
                        }
                    }
                    pid = ID;
                    pname = name;
                    propertyNames = new HashSet<string>();
                }
                propertyNames.Add(property);
            }
            // Checks the last group, which no later id closed; with no rows the set is still null
            // and the list stays empty.
            if (propertyNames != null)
            {
                if (!propertyNames.Contains("NS_Prefix"))
                {
                    issues.Add(new EPackageTaggedValueProblem(pid, pname, "NS_Prefix"));
                }
                if (!propertyNames.Contains("NS_URI"))
                {
                    issues.Add(new EPackageTaggedValueProblem(pid, pname, "NS_URI"));
                }
            }
            return issues;
        }

        public void Resolve()
        {
            // Works on the whole profile stereotype rather than on the problems Check found.
            repository.SynchProfile("Ecore Profile", "EPackage");
        }
    }
}
