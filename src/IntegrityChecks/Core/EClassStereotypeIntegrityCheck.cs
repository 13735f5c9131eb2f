/*
 * Finds elements whose type is neither Class nor Interface but which carry the EClass stereotype
 * of the Ecore Profile, and removes that stereotype on request. Check reads the stereotype records
 * in t_xref joined to t_object and turns each row into an EClassStereotypeProblem; Resolve takes
 * such a list, loads each element by id and saves it without "EClass". The two problem types here
 * are read-only records whose values are fixed by their constructors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EA;
using System.Xml.Linq;
using EmfAddin.Utils;

namespace EmfAddin.IntegrityChecks.Core
{
    public class EClassStereotypeIntegrityCheck
    {
        private readonly Repository repository;

        public EClassStereotypeIntegrityCheck(Repository repository)
        {
            this.repository = repository;
        }

        public IList<EClassStereotypeProblem> Check()
        {
            IList<EClassStereotypeProblem> issues = new List<EClassStereotypeProblem>();
            // The LIKE patterns use '*' as the wildcard and match stereotype descriptions naming
            // EClass from the Ecore Profile.
            string sql = "SELECT t.Object_ID, t.Object_Type, t.Name " +
                "FROM t_object t INNER JOIN t_xref x ON t.ea_guid = x.Client " +
                "WHERE t.Object_Type NOT IN ('Class', 'Interface') " +
                "AND x.Name = 'Stereotypes' " +
                "AND x.Type = 'element property' " +
                "AND x.Description LIKE '*Name=EClass;FQName=Ecore Profile*'";

            IEnumerable<XElement> result = repository.SQLQuery2(sql);
            foreach (var element in result)
            {
                int ID = element.GetChildElementValueAsInt("Object_ID");
                string name = element.GetChildElementValue("Name");
                string type = element.GetChildElementValue("Object_Type");
                // One problem per result row; an empty result gives an empty list.
                issues.Add(new EClassStereotypeProblem(ID, name, type));
            }
            return issues;
        }

        /// <summary>
        /// Problems are saved one at a time, so when a save throws, earlier elements stay changed
        /// and later ones are not processed.
        /// </summary>
        public void Resolve(IList<EClassStereotypeProblem> problems)
        {
            foreach (var problem in problems)
            {
                Resolve(problem);
            }
        }

        private void Resolve(EClassStereotypeProblem problem)
        {
            // An element that no longer exists is skipped; one without "EClass" in its list is not
            // saved.
            Element el = repository.GetElementByID(problem.ElementID);
            if (el != null)
            {
                IList<string> stereotypes = EAUtils.ParseStereotypes(el.StereotypeEx);
                if (stereotypes.Remove("EClass"))
                {
                    // The remaining stereotypes are joined again with commas; if parsing gives
                    // EClass and Foo, StereotypeEx becomes "Foo".
                    el.StereotypeEx = string.Join(",", stereotypes);
                    if (!el.Update())
                    {
                        throw new Exception("Failed to save " + el.Type + " '" + el.Name + "'.");
                    }
                }
            }
        }
    }

    /// <summary>
    /// One missing tagged value, NS_Prefix or NS_URI, on one package; a package missing both yields
    /// two records.
    /// </summary>
    public class EPackageTaggedValueProblem
    {
        private int packageID;
        private string name;
        private string missingTaggedValue;

        public int PackageID
        {
            get
            {
                return packageID;
            }
        }
        public string Name
        {
            get
            {
                return name;
            }
        }
        public string MissingTaggedValue
        {
            get
            {
                return missingTaggedValue;
            }
        }
        public EPackageTaggedValueProblem(int packageID, string name, string missingTaggedValue)
        {
            this.packageID = packageID;
            this.name = name;
            this.missingTaggedValue = missingTaggedValue;
        }
    }

    /// <summary>
    /// One element that has the EClass stereotype although its type is neither Class nor Interface.
    /// </summary>
    public class EClassStereotypeProblem
    {
        private int elementID;
        private string name;
        private string type;

        public int ElementID
        {
            get
            {
                return elementID;
            }
        }
        public string Name
        {
            get
            {
                return name;
            }
        }
        public string Type
        {
            get
            {
                return type;
            }
        }
        public EClassStereotypeProblem(int elementID, string name, string type)
        {
            this.elementID = elementID;
            this.name = name;
            this.type = type;
        }
    }
}
