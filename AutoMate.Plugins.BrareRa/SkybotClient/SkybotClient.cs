/*
 * Talks to the job scheduler's REST web service: HTTP, or HTTPS with the session's UseHttps, on
 * the session's server and port, with HTTP Basic authentication from its user name and password.
 * Each kind of object is one GET resource that answers a JSON array of names, and the fields are
 * filters given as the query. The session's proxy is honoured: NoProxy goes direct, Custom goes
 * through the given server and port (with its user and password when a user is set), and IE or
 * Default through the system's proxy. A refused login, an unreachable server or an answer that is
 * not a list of names throws an InvalidOperationException whose message says which.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using AutoMate.Plugins.BrareRa.Actions;
using AutoMate.Plugins.BrareRa.Binders;
using AutoMate.Plugins.BrareRa.Constructs;
using Newtonsoft.Json;

namespace AutoMate.Plugins.BrareRa.SkybotClient
{
	public class SkybotClient
	{
		private static readonly TimeSpan RequestTimeout = TimeSpan.FromSeconds(30);

		/// <summary>Fields: Name, AgentName, AgentID, AgentGroupName, AgentGroupID.</summary>
		public SkybotResultConstruct GetListOfJobs(Dictionary<string, string> fields, SkybotSessionConstruct session)
		{
			return GetListOfNames("jobs", fields, session);
		}

		public SkybotResultConstruct GetListOfJobSuites(Dictionary<string, string> fields, SkybotSessionConstruct session)
		{
			return GetListOfNames("jobsuites", fields, session);
		}

		public SkybotResultConstruct GetListOfVariables(Dictionary<string, string> fields, SkybotSessionConstruct session)
		{
			return GetListOfNames("variables", fields, session);
		}

		public SkybotResultConstruct GetListOfNotificationLists(Dictionary<string, string> fields, SkybotSessionConstruct session)
		{
			return GetListOfNames("notificationlists", fields, session);
		}

		/// <summary>Fields: Name, OperatingSystem.</summary>
		public SkybotResultConstruct GetListOfAgents(Dictionary<string, string> fields, SkybotSessionConstruct session)
		{
			return GetListOfNames("agents", fields, session);
		}

		private static SkybotResultConstruct GetListOfNames(string resource, Dictionary<string, string> fields, SkybotSessionConstruct session)
		{
			string query = string.Join("&", fields.Select(field => Uri.EscapeDataString(field.Key) + "=" + Uri.EscapeDataString(field.Value ?? string.Empty)));
			var server = new Uri((session.UseHttps ? "https" : "http") + "://" + session.IP + ":" + session.Port + "/");
			var request = new HttpRequestMessage(HttpMethod.Get, new Uri(server, resource + (query.Length > 0 ? "?" + query : string.Empty)));
			request.Headers.Authorization = new AuthenticationHeaderValue("Basic",
				Convert.ToBase64String(Encoding.UTF8.GetBytes(session.UserName + ":" + session.Password)));
			request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

			using (var client = new HttpClient(CreateHandler(session.Proxy)) { Timeout = RequestTimeout })
			{
				HttpResponseMessage response;
				try
				{
					response = client.SendAsync(request).ConfigureAwait(false).GetAwaiter().GetResult();
				}
				catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
				{
					throw new InvalidOperationException("The scheduler server at " + server + " could not be reached: " + e.GetBaseException().Message, e);
				}

				using (response)
				{
					if (response.StatusCode == HttpStatusCode.Unauthorized)
						throw new InvalidOperationException("The scheduler server refused the login of user '" + session.UserName + "'.");
					if (!response.IsSuccessStatusCode)
						throw new InvalidOperationException("The scheduler server answered " + (int)response.StatusCode + " " + response.ReasonPhrase + ".");
					string body = response.Content.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult();
					List<string> names;
					try
					{
						names = JsonConvert.DeserializeObject<List<string>>(body);
					}
					catch (JsonException e)
					{
						throw new InvalidOperationException("The scheduler server's answer is not a list of names.", e);
					}
					if (names == null)
						throw new InvalidOperationException("The scheduler server's answer is not a list of names.");
					return new SkybotResultConstruct { Value = names };
				}
			}
		}

		private static HttpClientHandler CreateHandler(ProxyConstruct proxy)
		{
			var handler = new HttpClientHandler();
			if (proxy == null)
				return handler;
			if (proxy.Type == ProxyType.NoProxy)
			{
				handler.UseProxy = false;
			}
			else if (proxy.Type == ProxyType.Custom)
			{
				var webProxy = new WebProxy(proxy.Server, proxy.Port);
				if (!string.IsNullOrEmpty(proxy.Username))
					webProxy.Credentials = new NetworkCredential(proxy.Username, proxy.Password);
				handler.Proxy = webProxy;
				handler.UseProxy = true;
			}
			return handler;
		}
	}
}
