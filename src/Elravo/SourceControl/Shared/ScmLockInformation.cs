/*
 * Information on a lock on a file; used here only as a type.
 */
namespace Elravo.SourceControl.Shared
{
	public class ScmLockInformation
	{
	}
}
