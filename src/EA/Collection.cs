using System.Collections;

namespace EA
{
	/// <summary>
	/// The part of the automation interface's collection that the add-in calls; it holds tagged
	/// values wherever the add-in uses it.
	/// </summary>
	public interface Collection : IEnumerable
	{
		TaggedValue AddNew(string Name, string Type);
		void Refresh();
	}
}
