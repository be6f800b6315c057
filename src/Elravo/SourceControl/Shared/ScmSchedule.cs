/*
 * What is scheduled for a file in the working copy.
 */
namespace Elravo.SourceControl.Shared
{
	public enum ScmSchedule
	{
		Normal,
	}
}
