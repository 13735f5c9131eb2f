namespace EA
{
	/// <summary>
	/// The part of the automation interface's element that the add-in calls.
	/// </summary>
	public interface Element
	{
		string Name { get; }
		string Type { get; }
		string StereotypeEx { get; set; }
		Collection TaggedValues { get; }
		bool Update();
	}
}
