/*
 * The actions a provider advertises to the host.
 */
namespace Elravo.SourceControl.Shared
{
	using System;

	[Flags]
	public enum SupportedActions
	{
		None = 0,
		AddFilesAndDirectories = 1,
		DeleteFile = 2,
	}
}
