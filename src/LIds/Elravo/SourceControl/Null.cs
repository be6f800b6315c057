/*
 * Holds the string the provider handle uses as its display-name identifier.
 */
namespace LIds.Elravo.SourceControl
{
	public static class Null
	{
		public const string DisplayName = "Elravo.SourceControl.Null.DisplayName";
	}
}
