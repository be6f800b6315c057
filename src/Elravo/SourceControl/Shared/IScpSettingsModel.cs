/*
 * The host's project settings the host hands to CreateProvider; no member is called here.
 */
namespace Elravo.SourceControl.Shared
{
	public interface IScpSettingsModel
	{
	}
}
