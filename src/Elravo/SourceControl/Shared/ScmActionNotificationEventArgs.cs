/*
 * Tells the host what a provider did to one file or directory.
 */
namespace Elravo.SourceControl.Shared
{
	using System;

	public class ScmActionNotificationEventArgs : EventArgs
	{
		public enum ScmCommandType
		{
			AddFile,
			DeleteFile,
		}

		public string FullFilename { get; set; }
		public ScmCommandType CommandType { get; set; }
		public ScmNodeKind NodeKind { get; set; }
		public bool IsBinary { get; set; }
		public bool HasLockInfo { get; set; }
	}
}
