/*
 * Information on a file in the remote repository; used here only as a type.
 */
namespace Elravo.SourceControl.Shared
{
	public class ScmRemoteFileInformation
	{
	}
}
