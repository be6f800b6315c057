/*
 * The host's authenticator a handle may give the host; no member is called here.
 */
namespace Elravo.SourceControl.Shared
{
	public interface IScpAuthenticator
	{
	}
}
