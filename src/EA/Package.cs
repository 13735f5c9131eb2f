namespace EA
{
	/// <summary>
	/// The part of the automation interface's package that the add-in calls.
	/// </summary>
	public interface Package
	{
		string Name { get; set; }
		int PackageID { get; }
		Element Element { get; }
		string StereotypeEx { get; }
		bool Update();
	}
}
