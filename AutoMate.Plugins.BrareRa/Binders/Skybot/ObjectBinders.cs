using System.Collections.ObjectModel;

namespace AutoMate.Plugins.BrareRa.Binders.Skybot
{
	/// <summary>
	/// A step on one named scheduler object (a job, job suite, variable, notification list, agent
	/// or event monitor).
	/// </summary>
	public class SkybotNameBinder : SessionBinder
	{
		public string ObjectName { get; set; }

		public override void Load(AmlParam p, IActivityPane pane)
		{
			base.Load(p, pane);
			ObjectName = p.GetString("NAME");
		}

		public override void Save(AmlParam p, IActivityPane pane)
		{
			base.Save(p, pane);
			p.Set("NAME", ObjectName);
		}
	}

	/// <summary>
	/// A step that clones or renames an object under a new name.
	/// </summary>
	public class SkybotNewNameBinder : SkybotNameBinder
	{
		public string NewName { get; set; }

		public override void Load(AmlParam p, IActivityPane pane)
		{
			base.Load(p, pane);
			NewName = p.GetString("NEWNAME");
		}

		public override void Save(AmlParam p, IActivityPane pane)
		{
			base.Save(p, pane);
			p.Set("NEWNAME", NewName);
		}
	}

	/// <summary>
	/// A step whose answer goes into a variable of the host.
	/// </summary>
	public class SkybotResultBinder : SkybotNameBinder
	{
		public string ResultVariable { get; set; }

		public override void Load(AmlParam p, IActivityPane pane)
		{
			base.Load(p, pane);
			ResultVariable = p.GetString("RESULTVARIABLE");
		}

		public override void Save(AmlParam p, IActivityPane pane)
		{
			base.Save(p, pane);
			p.Set("RESULTVARIABLE", ResultVariable);
		}
	}

	/// <summary>
	/// Run job: the job, and the dataset that receives the IDs of the instances it starts.
	/// </summary>
	public class RunSkybotJobBinder : SkybotNameBinder
	{
		public string DatasetName { get; set; }

		public override void Load(AmlParam p, IActivityPane pane)
		{
			base.Load(p, pane);
			DatasetName = p.GetString("DATASET");
		}

		public override void Save(AmlParam p, IActivityPane pane)
		{
			base.Save(p, pane);
			p.Set("DATASET", DatasetName);
		}
	}

	/// <summary>
	/// Update variable: the variable and its new value.
	/// </summary>
	public class UpdateSkybotVariableBinder : SkybotNameBinder
	{
		public string Value { get; set; }

		public override void Load(AmlParam p, IActivityPane pane)
		{
			base.Load(p, pane);
			Value = p.GetString("VALUE");
		}

		public override void Save(AmlParam p, IActivityPane pane)
		{
			base.Save(p, pane);
			p.Set("VALUE", Value);
		}
	}

	/// <summary>
	/// A step that waits for a running instance, at most TimeOut, and puts its state into a
	/// variable.
	/// </summary>
	public class SkybotWaitBinder : SessionBinder
	{
		public string InstanceID { get; set; }
		public string ResultVariable { get; set; }
		public string TimeOut { get; set; }

		public override void Load(AmlParam p, IActivityPane pane)
		{
			base.Load(p, pane);
			InstanceID = p.GetString("INSTANCEID");
			ResultVariable = p.GetString("RESULTVARIABLE");
			TimeOut = p.GetString("TIMEOUT");
		}

		public override void Save(AmlParam p, IActivityPane pane)
		{
			base.Save(p, pane);
			p.Set("INSTANCEID", InstanceID);
			p.Set("RESULTVARIABLE", ResultVariable);
			p.Set("TIMEOUT", TimeOut);
		}
	}

	/// <summary>
	/// A step that lists objects into a dataset, narrowed by filter rows. The rows are saved in
	/// their order as FILTERNAME1/FILTERVALUE1, FILTERNAME2/FILTERVALUE2 and so on.
	/// </summary>
	public class SkybotListBinder<T> : SessionBinder where T : ParametersBinder, new()
	{
		public string DatasetName { get; set; }

		public ObservableCollection<T> ParamBinder { get; } = new ObservableCollection<T>();

		public override void Load(AmlParam p, IActivityPane pane)
		{
			base.Load(p, pane);
			DatasetName = p.GetString("DATASET");
			ParamBinder.Clear();
			for (int row = 1; p.Has("FILTERNAME" + row); row++)
				ParamBinder.Add(new T { VariableNames = p.GetString("FILTERNAME" + row), VariableValues = p.GetString("FILTERVALUE" + row) });
		}

		public override void Save(AmlParam p, IActivityPane pane)
		{
			base.Save(p, pane);
			p.Set("DATASET", DatasetName);
			for (int index = 0; index < ParamBinder.Count; index++)
			{
				p.Set("FILTERNAME" + (index + 1), ParamBinder[index].VariableNames ?? string.Empty);
				p.Set("FILTERVALUE" + (index + 1), ParamBinder[index].VariableValues);
			}
		}
	}

	/// <summary>A job filter row: Name, AgentName, AgentID, AgentGroupName or AgentGroupID.</summary>
	public class JobParametersBinder : ParametersBinder
	{
	}

	/// <summary>An agent filter row: Name or OperatingSystem.</summary>
	public class AgentParametersBinder : ParametersBinder
	{
	}

	/// <summary>The job list's filter rows, as JobObjectsEditor edits them.</summary>
	public interface JobIMultiObjectBinder
	{
		ObservableCollection<JobParametersBinder> ParamBinder { get; }
	}

	/// <summary>The agent list's filter rows, as AgentObjectsEditor edits them.</summary>
	public interface AgentIMultiObjectBinder
	{
		ObservableCollection<AgentParametersBinder> ParamBinder { get; }
	}
}
