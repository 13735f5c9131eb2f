// Stand-ins for Enterprise Architect's Package, Element, Collection and TaggedValue, not EA itself:
// each reads its row of the model file at every call; what is set is written by Update.
using EA;
using System;
using System.Collections;
using System.Linq;

namespace EAStandIn
{
    /// <summary>
    /// Setters keep the new name, stereotypes or value in a field, and getters answer that field
    /// while it is set. A successful Update writes the field and clears it, so later reads query
    /// the model again. ModelPackage's Element is the t_object row with the package's guid, and its
    /// Update renames both rows. ModelElement.TaggedValues builds a fresh TaggedValueCollection on
    /// each call, and enumerating it makes one ModelTaggedValue per row. AddNew makes one with
    /// property ID 0; its Update inserts the row and then keeps the new row's ID.
    /// </summary>
    public class ModelPackage : Package
    {
        private readonly ModelRepository repository;
        private string name;

        public ModelPackage(ModelRepository repository, int packageID, string guid)
        {
            this.repository = repository;
            PackageID = packageID;
            Guid = guid;
        }

        public int PackageID { get; }
        public string Guid { get; }

        public string Name
        {
            get { return name ?? repository.Scalar("SELECT Name FROM t_package WHERE Package_ID = @p0", PackageID) as string; }
            set { name = value; }
        }

        /// <summary>
        /// The package's row in t_object, which holds its tagged values.
        /// </summary>
        public Element Element
        {
            get { return repository.GetElementByGuid(Guid); }
        }

        public string StereotypeEx
        {
            get { return repository.GetStereotypes(Guid); }
        }

        public bool Update()
        {
            if (name != null)
            {
                repository.Execute("UPDATE t_object SET Name = @p0 WHERE ea_guid = @p1", name, Guid);
                if (repository.Execute("UPDATE t_package SET Name = @p0 WHERE Package_ID = @p1", name, PackageID) != 1)
                {
                    return false;
                }
                name = null;
            }
            return true;
        }
    }

    public class ModelElement : Element
    {
        private readonly ModelRepository repository;
        private string stereotypeEx;

        public ModelElement(ModelRepository repository, int elementID, string guid)
        {
            this.repository = repository;
            ElementID = elementID;
            Guid = guid;
        }

        public int ElementID { get; }
        public string Guid { get; }

        public string Name
        {
            get { return repository.Scalar("SELECT Name FROM t_object WHERE Object_ID = @p0", ElementID) as string; }
        }

        public string Type
        {
            get { return repository.Scalar("SELECT Object_Type FROM t_object WHERE Object_ID = @p0", ElementID) as string; }
        }

        public string StereotypeEx
        {
            get { return stereotypeEx ?? repository.GetStereotypes(Guid); }
            set { stereotypeEx = value; }
        }

        public Collection TaggedValues
        {
            get { return new TaggedValueCollection(repository, ElementID); }
        }

        public bool Update()
        {
            if (stereotypeEx != null)
            {
                if (!repository.SetStereotypes(Guid, stereotypeEx))
                {
                    return false;
                }
                stereotypeEx = null;
            }
            return true;
        }
    }

    public class TaggedValueCollection : Collection
    {
        private readonly ModelRepository repository;
        private readonly int elementID;

        public TaggedValueCollection(ModelRepository repository, int elementID)
        {
            this.repository = repository;
            this.elementID = elementID;
        }

        /// <summary>
        /// The new tagged value is written by its Update.
        /// </summary>
        public TaggedValue AddNew(string Name, string Type)
        {
            return new ModelTaggedValue(repository, elementID, 0, Name);
        }

        /// <summary>
        /// Nothing to reload: each enumeration reads the model file.
        /// </summary>
        public void Refresh() { }

        public IEnumerator GetEnumerator()
        {
            return repository.Rows("SELECT PropertyID, Property FROM t_objectproperties WHERE Object_ID = @p0 ORDER BY PropertyID", elementID)
                .Select(row => new ModelTaggedValue(repository, elementID, Convert.ToInt32(row[0]), row[1] as string))
                .GetEnumerator();
        }
    }

    public class ModelTaggedValue : TaggedValue
    {
        private readonly ModelRepository repository;
        private readonly int elementID;
        /// <summary>
        /// 0 until a new tagged value is written.
        /// </summary>
        private int propertyID;
        private string value;

        public ModelTaggedValue(ModelRepository repository, int elementID, int propertyID, string name)
        {
            this.repository = repository;
            this.elementID = elementID;
            this.propertyID = propertyID;
            Name = name;
        }

        public string Name { get; }

        public string Value
        {
            get { return value ?? repository.Scalar("SELECT Value FROM t_objectproperties WHERE PropertyID = @p0", propertyID) as string; }
            set { this.value = value; }
        }

        public bool Update()
        {
            if (propertyID == 0)
            {
                propertyID = Convert.ToInt32(repository.Scalar("INSERT INTO t_objectproperties (Object_ID, Property, Value) " +
                    "VALUES (@p0, @p1, @p2); SELECT last_insert_rowid()", elementID, Name, value));
            }
            else if (repository.Execute("UPDATE t_objectproperties SET Value = @p0 WHERE PropertyID = @p1", value, propertyID) != 1)
            {
                return false;
            }
            value = null;
            return true;
        }
    }
}
