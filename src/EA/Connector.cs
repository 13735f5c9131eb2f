namespace EA
{
	/// <summary>
	/// The part of the automation interface's connector that the add-in calls.
	/// </summary>
	public interface Connector
	{
		int ClientID { get; }
	}
}
