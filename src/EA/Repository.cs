/*
 * Declares the repository calls the add-in makes: lookups of packages and elements by ID or GUID,
 * raw SQL, profile synchronisation, and the tabs, docked windows and output lists of the host's
 * window.
 */
namespace EA
{
	/// <summary>
	/// The part of the automation interface's repository that the add-in calls.
	/// </summary>
	public interface Repository
	{
		string ConnectionString { get; }
		/// <summary>
		/// Returns the kind of the selected item and hands the item itself back through Item, which
		/// the caller casts according to that kind.
		/// </summary>
		ObjectType GetContextItem(out object Item);
		void RefreshOpenDiagrams(bool FullReload);
		void ShowInProjectView(object Item);
		int IsTabOpen(string TabName);
		object AddTab(string TabName, string ControlID);
		void ActivateTab(string Name);
		void CreateOutputTab(string Name);
		void EnsureOutputVisible(string Name);
		void ClearOutput(string Name);
		void WriteOutput(string Name, string Text, int ID);
		Element GetElementByID(int ElementID);
		Package GetPackageByID(int PackageID);
		object GetAttributeByID(int AttributeID);
		object GetMethodByID(int MethodID);
		Connector GetConnectorByID(int ConnectorID);
		void OpenDiagram(int DiagramID);
		object GetDiagramByID(int DiagramID);
		object AddWindow(string WindowName, string ControlID);
		Package GetPackageByGuid(string GUID);
		string SQLQuery(string SQL);
		void SynchProfile(string Profile, string Stereotype);
	}
}
