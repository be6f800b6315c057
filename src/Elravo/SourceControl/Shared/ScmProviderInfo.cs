/*
 * Describes a provider to the host: its identity, its display texts and what it supports.
 */
namespace Elravo.SourceControl.Shared
{
	using System;

	public class ScmProviderInfo
	{
		public int SortOrder { get; set; }
		public Guid ProviderGuid { get; set; }
		public string Techname { get; set; }
		public string DisplayNameLid { get; set; }
		public string RemoteUrlLabelLid { get; set; }
		public SupportedActions SupportedActions { get; set; }
		public bool HasConfiguration { get; set; }
		public bool RequiresCredentials { get; set; }
		public bool AllowsPartitionDisplayNamePrefix { get; set; }
		public bool AllowsTextBasedSave { get; set; }
		public bool UseClaiming { get; set; }
		public bool SkipRepositoryExistenceChecks { get; set; }
	}
}
