/*
 * The host's project configuration a provider may give the host; no member is called here.
 */
namespace Elravo.SourceControl.Shared
{
	public interface IScmProjectConfiguration
	{
	}
}
