namespace AutoMate.Plugins.BrareRa.Binders.Skybot
{
	public class DeleteSkybotJobBinder : SkybotNameBinder
	{
	}

	public class DeleteSkybotJobSuiteBinder : SkybotNameBinder
	{
	}

	public class DeleteSkybotNotificationListBinder : SkybotNameBinder
	{
	}

	public class DeleteSkybotVariableBinder : SkybotNameBinder
	{
	}

	public class HoldSkybotJobBinder : SkybotNameBinder
	{
	}

	public class HoldSkybotJobSuiteBinder : SkybotNameBinder
	{
	}

	public class ReleaseSkybotJobBinder : SkybotNameBinder
	{
	}

	public class ReleaseSkybotJobSuiteBinder : SkybotNameBinder
	{
	}

	public class HoldSkybotAgentQueueBinder : SkybotNameBinder
	{
	}

	public class ReleaseSkybotAgentQueueBinder : SkybotNameBinder
	{
	}

	public class EnableEventMonitorSkybotBinder : SkybotNameBinder
	{
	}

	public class DisableEventMonitorSkybotBinder : SkybotNameBinder
	{
	}

	public class CloneSkybotJobBinder : SkybotNewNameBinder
	{
	}

	public class CloneSkybotJobSuiteBinder : SkybotNewNameBinder
	{
	}

	public class CloneSkybotNotificationListBinder : SkybotNewNameBinder
	{
	}

	public class CloneSkybotVariableBinder : SkybotNewNameBinder
	{
	}

	public class RenameSkybotVariableBinder : SkybotNewNameBinder
	{
	}

	public class GetSkybotJobBinder : SkybotResultBinder
	{
	}

	public class GetSkybotJobSuiteBinder : SkybotResultBinder
	{
	}

	public class GetSkybotNotificationListBinder : SkybotResultBinder
	{
	}

	public class GetSkybotVariableBinder : SkybotResultBinder
	{
	}

	public class RunSkybotJobSuiteBinder : SkybotResultBinder
	{
	}

	public class WaitSkybotJobBinder : SkybotWaitBinder
	{
	}

	public class WaitSkybotJobSuiteBinder : SkybotWaitBinder
	{
	}

	public class ListSkybotJobSuiteBinder : SkybotListBinder<ParametersBinder>, IMultiObjectBinder
	{
	}

	public class ListSkybotNotificationListBinder : SkybotListBinder<ParametersBinder>, IMultiObjectBinder
	{
	}

	public class ListSkybotVariableBinder : SkybotListBinder<ParametersBinder>, IMultiObjectBinder
	{
	}

	public class ListRunningSkybotJobBinder : SkybotListBinder<ParametersBinder>, IMultiObjectBinder
	{
	}

	public class ListRunningSkybotJobSuiteBinder : SkybotListBinder<ParametersBinder>, IMultiObjectBinder
	{
	}

	public class ListSkybotJobBinder : SkybotListBinder<JobParametersBinder>, JobIMultiObjectBinder
	{
	}

	public class ListSkybotAgentBinder : SkybotListBinder<AgentParametersBinder>, AgentIMultiObjectBinder
	{
	}
}
