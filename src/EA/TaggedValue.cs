namespace EA
{
	/// <summary>
	/// The part of the automation interface's tagged value that the add-in calls.
	/// </summary>
	public interface TaggedValue
	{
		string Name { get; }
		string Value { get; set; }
		bool Update();
	}
}
