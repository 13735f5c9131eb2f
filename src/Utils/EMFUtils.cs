/*
 * Shared string constants for the Ecore profile name, its EClass and EPackage stereotypes, and the
 * EPackage tagged-value names.
 */
namespace EmfAddin.Utils
{
	public class EMFUtils
	{
		public const string ECORE_PROFILE = "Ecore Profile";
		
		public const string STEREOTYPE_E_CLASS = "EClass";
		public const string STEREOTYPE_E_PACKAGE = "EPackage";

		public const string TAGGED_VALUE_E_PACKAGE_NS_PREFIX = "NS_Prefix";
		public const string TAGGED_VALUE_E_PACKAGE_NS_URI = "NS_URI";
	}
}
