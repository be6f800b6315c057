/*
 * The entry point of a provider plug-in: the host reads its info and asks it for providers.
 */
namespace Elravo.SourceControl.Shared
{
	public abstract class ScmProviderHandle
	{
		public abstract ScmProviderInfo GetInfo();

		public abstract IScmProvider CreateProvider(IScpSettingsModel aProjectConfiguration);
	}
}
