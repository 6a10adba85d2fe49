using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using AutoMate.Plugins.BrareRa.Actions;
using AutoMate.Plugins.BrareRa.Binders;
using AutoMate.Plugins.BrareRa.Constructs;
using Xunit;

namespace AutoMate.Plugins.BrareRa.Tests
{
	/// <summary>The stand-in scheduler server with its shipped data, on a free loopback port.</summary>
	public sealed class SchedulerServerFixture : IDisposable
	{
		/// <summary>
		/// Chosen before the server is constructed, because the constructor needs it. Port 0 lets
		/// the system pick an unused port, and the probe is stopped so that HttpListener can bind
		/// it.
		/// </summary>
		public readonly int Port = FreePort();
		private readonly SchedulerServer.SchedulerServer server;

		public SchedulerServerFixture()
		{
			// This user and password must match the defaults in Session, or every listing test
			// gets a refused login.
			server = new SchedulerServer.SchedulerServer(Port, "admin", "secret", Path.Combine(AppContext.BaseDirectory, "scheduler-data.json"));
		}

		public static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		public void Dispose()
		{
			server.Dispose();
		}
	}

	public class SkybotClientTests : IClassFixture<SchedulerServerFixture>
	{
		private readonly SchedulerServerFixture server;
		/// <summary>
		/// xUnit makes a new class instance for each test, so each test gets its own client, while
		/// the fixture's server is shared.
		/// </summary>
		private readonly SkybotClient.SkybotClient client = new SkybotClient.SkybotClient();
		/// <summary>
		/// A filter with no keys matches every object on the server.
		/// </summary>
		private static readonly Dictionary<string, string> NoFilter = new Dictionary<string, string>();

		public SkybotClientTests(SchedulerServerFixture server)
		{
			this.server = server;
		}

		private SkybotSessionConstruct Session(string password = "secret", ProxyConstruct proxy = null)
		{
			return new SkybotSessionConstruct
			{
				IP = "127.0.0.1", Port = server.Port.ToString(), UserName = "admin", Password = password,
				Proxy = proxy ?? new ProxyConstruct { Type = ProxyType.NoProxy }
			};
		}

		/// <summary>
		/// The cast throws InvalidCastException if the client puts anything other than a
		/// List&lt;string&gt; in Value.
		/// </summary>
		private static List<string> Names(SkybotResultConstruct result)
		{
			return (List<string>)result.Value;
		}

		[Fact]
		public void EachKindListsItsNames()
		{
			// The server keeps the order of the data file's arrays, so the expected lists follow
			// that order.
			Assert.Equal(new[] { "Nightly Backup", "Payroll Export", "Invoice Import", "Log Rotation" }, Names(client.GetListOfJobs(NoFilter, Session())));
			Assert.Equal(new[] { "Month End Close", "Daily Maintenance" }, Names(client.GetListOfJobSuites(NoFilter, Session())));
			Assert.Equal(new[] { "ReportDate", "ExportFolder", "RetryCount" }, Names(client.GetListOfVariables(NoFilter, Session())));
			Assert.Equal(new[] { "Operators", "Finance Team" }, Names(client.GetListOfNotificationLists(NoFilter, Session())));
			Assert.Equal(new[] { "ops-linux-01", "ops-linux-02", "fin-win-01" }, Names(client.GetListOfAgents(NoFilter, Session())));
		}

		[Fact]
		public void FieldsNarrowTheList()
		{
			// The server keeps only objects whose fields equal every query value, ignoring case.
			// All three must hold here, and "2" is compared as text.
			var financeJobsOnAgentTwo = new Dictionary<string, string> { { "AgentGroupName", "Finance" }, { "AgentID", "2" }, { "Name", "Payroll Export" } };
			Assert.Equal(new[] { "Payroll Export" }, Names(client.GetListOfJobs(financeJobsOnAgentTwo, Session())));

			var windowsAgents = new Dictionary<string, string> { { "OperatingSystem", "Windows" } };
			Assert.Equal(new[] { "fin-win-01" }, Names(client.GetListOfAgents(windowsAgents, Session())));
		}

		[Fact]
		public void AWrongPasswordFailsWithARefusedLogin()
		{
			// The server answers 401 to a wrong password, and the client is expected to turn that
			// into a refused-login error naming the user.
			var error = Assert.Throws<InvalidOperationException>(() => client.GetListOfJobs(NoFilter, Session("wrong")));
			Assert.Contains("refused the login of user 'admin'", error.Message);
		}

		[Fact]
		public void AnUnreachableServerOrProxyFailsAsUnreachable()
		{
			// FreePort gives a port that was just released, so connecting to this proxy is
			// refused.
			var deadProxy = new ProxyConstruct { Type = ProxyType.Custom, Server = "127.0.0.1", Port = SchedulerServerFixture.FreePort(), Username = "p", Password = "q" };
			var error = Assert.Throws<InvalidOperationException>(() => client.GetListOfAgents(NoFilter, Session(proxy: deadProxy)));
			Assert.Contains("could not be reached", error.Message);

			var deadServer = Session();
			deadServer.Port = SchedulerServerFixture.FreePort().ToString();
			error = Assert.Throws<InvalidOperationException>(() => client.GetListOfAgents(NoFilter, deadServer));
			Assert.Contains("could not be reached", error.Message);
		}

		[Fact]
		public async System.Threading.Tasks.Task AnAnswerThatIsNotAListOfNamesFails()
		{
			int port = SchedulerServerFixture.FreePort();
			using (var notAScheduler = new HttpListener())
			{
				notAScheduler.Prefixes.Add("http://127.0.0.1:" + port + "/");
				notAScheduler.Start();
				// GetContext blocks, so the single answer runs on another task. The HTML body
				// comes with the default status 200, so only its content can fail the client.
				var answered = System.Threading.Tasks.Task.Run(() =>
				{
					using (HttpListenerResponse response = notAScheduler.GetContext().Response)
					{
						byte[] page = System.Text.Encoding.UTF8.GetBytes("<html>Welcome</html>");
						response.OutputStream.Write(page, 0, page.Length);
					}
				});
				var session = Session();
				session.Port = port.ToString();

				var error = Assert.Throws<InvalidOperationException>(() => client.GetListOfJobs(NoFilter, session));
				Assert.Contains("not a list of names", error.Message);
				// Awaited after the assertion so that the response is finished and any exception
				// in the answering task surfaces before the listener is disposed.
				await answered;
			}
		}

		[Fact]
		public void HttpsAgainstAPlainHttpServerFails()
		{
			var session = Session();
			// HTTPS against the plain-HTTP listener. The test expects this to be reported with the
			// same unreachable message.
			session.UseHttps = true;
			var error = Assert.Throws<InvalidOperationException>(() => client.GetListOfVariables(NoFilter, session));
			Assert.Contains("could not be reached", error.Message);
		}
	}
}
