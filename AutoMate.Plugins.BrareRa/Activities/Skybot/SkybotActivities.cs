/*
 * The scheduler activities, one per step kind. Each is edited through the binder of the same name
 * in AutoMate.Plugins.BrareRa.Binders.Skybot (GetSkybotJobActivity: GetSkybotJobBinder), which the
 * host creates for the editor that presents the activity.
 */
namespace AutoMate.Plugins.BrareRa.Activities.Skybot
{
	public class CloneSkybotJobActivity
	{
	}

	public class CloneSkybotJobSuiteActivity
	{
	}

	public class CloneSkybotNotificationListActivity
	{
	}

	public class CloneSkybotVariableActivity
	{
	}

	public class CreateSkybotSessionActivity
	{
	}

	public class DeleteSkybotJobActivity
	{
	}

	public class DeleteSkybotJobSuiteActivity
	{
	}

	public class DeleteSkybotNotificationListActivity
	{
	}

	public class DeleteSkybotVariableActivity
	{
	}

	public class DisableEventMonitorSkybotActivity
	{
	}

	public class EnableEventMonitorSkybotActivity
	{
	}

	public class EndSkybotSessionActivity
	{
	}

	public class GetSkybotJobActivity
	{
	}

	public class GetSkybotJobSuiteActivity
	{
	}

	public class GetSkybotNotificationListActivity
	{
	}

	public class GetSkybotVariableActivity
	{
	}

	public class HoldSkybotAgentQueueActivity
	{
	}

	public class HoldSkybotJobActivity
	{
	}

	public class HoldSkybotJobSuiteActivity
	{
	}

	public class ListRunningSkybotJobActivity
	{
	}

	public class ListRunningSkybotJobSuiteActivity
	{
	}

	public class ListSkybotAgentActivity
	{
	}

	public class ListSkybotJobActivity
	{
	}

	public class ListSkybotJobSuiteActivity
	{
	}

	public class ListSkybotNotificationListActivity
	{
	}

	public class ListSkybotVariableActivity
	{
	}

	public class ReleaseSkybotAgentQueueActivity
	{
	}

	public class ReleaseSkybotJobActivity
	{
	}

	public class ReleaseSkybotJobSuiteActivity
	{
	}

	public class RenameSkybotVariableActivity
	{
	}

	public class RunSkybotJobActivity
	{
	}

	public class RunSkybotJobSuiteActivity
	{
	}

	public class UpdateSkybotVariableActivity
	{
	}

	public class WaitSkybotJobActivity
	{
	}

	public class WaitSkybotJobSuiteActivity
	{
	}
}
