/*
 * Information on a file in the working copy.
 */
namespace Elravo.SourceControl.Shared
{
	public class ScmFileInformation
	{
		public string WorkingCopyFullFilename { get; set; }
		public ScmSchedule Schedule { get; set; }
		public bool ExistsInWorkingCopy { get; set; }
		public long WorkingCopyRevision { get; set; }
	}
}
