/*
 * Whether a notified entry is a file or a directory.
 */
namespace Elravo.SourceControl.Shared
{
	public enum ScmNodeKind
	{
		File,
		Directory,
	}
}
