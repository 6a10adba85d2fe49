// Stands in for the job scheduler server's REST web service. It holds the jobs, job suites,
// variables, notification lists and agents of a data file, each object a set of fields with a
// Name, and answers GET /jobs, /jobsuites, /variables, /notificationlists and /agents with a JSON
// array of the names of the objects whose fields equal every query value (ignoring case). Every
// request must carry HTTP Basic authentication with the user and password given at start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace SchedulerServer
{
	public sealed class SchedulerServer : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly Dictionary<string, List<Dictionary<string, string>>> objects;
		private readonly string expectedAuthorization;

		public SchedulerServer(int port, string user, string password, string dataFile)
		{
			objects = JsonSerializer.Deserialize<Dictionary<string, List<Dictionary<string, string>>>>(File.ReadAllText(dataFile));
			expectedAuthorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Task.Run(Serve);
		}

		public void Dispose()
		{
			listener.Close();
		}

		private async Task Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
				{
					return;
				}
				using (HttpListenerResponse response = context.Response)
					Answer(context.Request, response);
			}
		}

		private void Answer(HttpListenerRequest request, HttpListenerResponse response)
		{
			if (request.Headers["Authorization"] != expectedAuthorization)
			{
				response.StatusCode = (int)HttpStatusCode.Unauthorized;
				response.AddHeader("WWW-Authenticate", "Basic realm=\"scheduler\"");
				return;
			}
			List<Dictionary<string, string>> kind;
			if (request.HttpMethod != "GET" || !objects.TryGetValue(request.Url.AbsolutePath.Trim('/').ToLowerInvariant(), out kind))
			{
				response.StatusCode = (int)HttpStatusCode.NotFound;
				return;
			}
			var filters = request.QueryString.AllKeys.Where(key => key != null).ToList();
			var names = kind
				.Where(fields => filters.All(key => fields.TryGetValue(key, out string value)
					&& string.Equals(value, request.QueryString[key], StringComparison.OrdinalIgnoreCase)))
				.Select(fields => fields["Name"])
				.ToList();
			byte[] body = JsonSerializer.SerializeToUtf8Bytes(names);
			response.ContentType = "application/json";
			response.OutputStream.Write(body, 0, body.Length);
		}
	}
}
