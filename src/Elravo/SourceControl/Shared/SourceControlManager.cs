/*
 * The one shared manager through which providers notify the host of what they did.
 */
namespace Elravo.SourceControl.Shared
{
	using System;

	public class SourceControlManager
	{
		public static readonly Guid NullProviderGuid = new Guid("5c0f1e2a-8d3b-4a67-9e41-0b7d2c6f1a93");

		public const string PartitionFileExtension = ".partition";

		public static SourceControlManager Instance { get; } = new SourceControlManager();

		/// <summary>
		/// Raised for each notification, with the context id and the args.
		/// </summary>
		public event Action<long, ScmActionNotificationEventArgs> NotificationEvent;

		public void RaiseNotificationEvent(long aContextId, ScmActionNotificationEventArgs aArgs)
		{
			NotificationEvent?.Invoke(aContextId, aArgs);
		}
	}
}
