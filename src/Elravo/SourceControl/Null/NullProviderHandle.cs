/*
 * Describes the null provider to the source control framework through one shared static info
 * object, and creates a new NullProviderImpl for each request.
 */
namespace Elravo.SourceControl.Null
{
	using Elravo.SourceControl.Shared;
	using LIds.Elravo.SourceControl;
    

	public class NullProviderHandle : ScmProviderHandle
	{
		/// <summary>
		/// Advertises only adding files and directories and deleting files, asks for no credentials
		/// or configuration, and skips repository existence checks.
		/// </summary>
		private static readonly ScmProviderInfo sInfo = new ScmProviderInfo()
		{
			SortOrder = -1,
			ProviderGuid = SourceControlManager.NullProviderGuid,
			Techname = "ScmNull",
			DisplayNameLid = Null.DisplayName,
			RemoteUrlLabelLid = string.Empty,
			SupportedActions = SupportedActions.None | SupportedActions.AddFilesAndDirectories | SupportedActions.DeleteFile,
			HasConfiguration = false,
			RequiresCredentials = false,
			AllowsPartitionDisplayNamePrefix = true,
			AllowsTextBasedSave = true,
			UseClaiming = false,
			SkipRepositoryExistenceChecks = true,
		};

		public override ScmProviderInfo GetInfo()
		{
			return sInfo;
		}

		/// <summary>
		/// The project configuration is ignored; each call returns a fresh provider.
		/// </summary>
		public override IScmProvider CreateProvider(IScpSettingsModel aProjectConfiguration)
		{
			return new NullProviderImpl();
		}

		public IScpAuthenticator CreateAuthenticator()
		{
			return null;
		}
	}
}
