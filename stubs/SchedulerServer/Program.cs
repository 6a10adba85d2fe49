// Stands in for the job scheduler server: serves its REST web service on 127.0.0.1 until
// stopped. Usage: SchedulerServer PORT USER PASSWORD [DATAFILE]; the data file defaults to the
// scheduler-data.json shipped beside the program.
using System;
using System.IO;
using System.Threading;

namespace SchedulerServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 3)
			{
				Console.Error.WriteLine("Usage: SchedulerServer PORT USER PASSWORD [DATAFILE]");
				return 2;
			}
			string dataFile = args.Length > 3 ? args[3] : Path.Combine(AppContext.BaseDirectory, "scheduler-data.json");
			using (new SchedulerServer(int.Parse(args[0]), args[1], args[2], dataFile))
			{
				Console.WriteLine("Scheduler stand-in listening on http://127.0.0.1:" + args[0] + "/ with " + dataFile);
				var stop = new ManualResetEventSlim();
				Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
				stop.Wait();
			}
			return 0;
		}
	}
}
