/*
 * Round-trip tests for the step binders. Each test fills a binder, has it save into a step's
 * parameters through the host's encryption, keeps the markup, loads a fresh binder from that
 * markup, and then compares the fields and checks what the markup holds. Save is called through
 * dynamic because IActivityBinder declares only Load, so Save is looked up on the binder's own
 * type at run time. Every save and load goes through one shared pane, whose encryption rests on
 * StringManager's static key.
 */
using System;
using System.Linq;
using System.Reflection;
using AutoMate.Plugins;
using AutoMate.Plugins.BrareRa.Binders;
using AutoMate.Plugins.BrareRa.Binders.Skybot;
using AutoMate.Plugins.UI;
using Xunit;
using SkybotProxyType = AutoMate.Plugins.BrareRa.Binders.Skybot.ProxyType;

namespace AutoMate.Plugins.BrareRa.Tests
{
	public class BinderTests
	{
		/// <summary>The pane's part in Save and Load: the host's encryption.</summary>
		private sealed class HostPane : IActivityPane
		{
			/// <summary>
			/// The presentation has no callback; only Encrypt and Decrypt are used, and both go to
			/// StringManager, so any instance decrypts what another encrypted.
			/// </summary>
			private readonly AmAction action = new AmAction(new AmPresentation());
			public string Encrypt(string text) { return action.Encrypt(text); }
			public string Decrypt(string text) { return action.Decrypt(text); }
		}

		/// <summary>
		/// Shared by every test. Text encrypted through it in Save decrypts in Load because the key
		/// is fixed for the whole process.
		/// </summary>
		private static readonly IActivityPane Pane = new HostPane();

		/// <summary>
		/// Starts from an empty AMSKYBOT element, hands the markup back so callers can check what
		/// was written, and loads a new T from a fresh parse of it. The loaded binder therefore
		/// sees only what the markup holds, never the saved object.
		/// </summary>
		private static T RoundTrip<T>(IActivityBinder binder, out string markup) where T : IActivityBinder, new()
		{
			var saved = AmPluginComponent.CreateParam("<AMSKYBOT />");
			((dynamic)binder).Save(saved, Pane);
			markup = saved.Markup;
			var loaded = new T();
			loaded.Load(AmPluginComponent.CreateParam(markup), Pane);
			return loaded;
		}

		[Fact]
		public void HostSessionRoundTripsWithCustomProxyAndKeepsPasswordsEncrypted()
		{
			var binder = new GetSkybotJobBinder
			{
				HostTypeConnection = HostTypeConnection.URLPort, IP = "sched.local", Port = "8443", UserName = "admin",
				Password = "s3cret-pass", ProxyType = Binders.ProxyType.Custom, ProxyServer = "proxy.local", ProxyPort = "3128",
				UseAuth = true, ProxyUser = "puser", ProxyPassword = "proxy-pass", SessionName = "ignored"
			};

			// SessionName is set but the connection is URL and port, so the test expects it to be
			// dropped and to load as null.
			var loaded = RoundTrip<GetSkybotJobBinder>(binder, out string markup);

			Assert.Equal(HostTypeConnection.URLPort, loaded.HostTypeConnection);
			Assert.Equal(("sched.local", "8443", "admin", "s3cret-pass"), (loaded.IP, loaded.Port, loaded.UserName, loaded.Password));
			Assert.Equal(Binders.ProxyType.Custom, loaded.ProxyType);
			Assert.Equal(("proxy.local", "3128", true, "puser", "proxy-pass"),
				(loaded.ProxyServer, loaded.ProxyPort, loaded.UseAuth, loaded.ProxyUser, loaded.ProxyPassword));
			Assert.Null(loaded.SessionName);
			// The passwords must not appear as plain text anywhere in the markup, while the
			// assertions above expect them back after Load decrypts them.
			Assert.DoesNotContain("s3cret-pass", markup);
			Assert.DoesNotContain("proxy-pass", markup);
		}

		[Fact]
		public void ProxyFieldsCountOnlyForCustomProxyAndCredentialsOnlyWithAuthentication()
		{
			// With the default proxy, the proxy server and user are set but must not be saved. The
			// markup checks are case-sensitive, as are parameter names, so these names must match
			// the binder's own attribute names for the check to mean anything.
			var defaultProxy = new DeleteSkybotJobBinder { Password = "p", ProxyType = Binders.ProxyType.Default, ProxyServer = "proxy.local", UseAuth = true, ProxyUser = "u", ProxyPassword = "pp" };
			RoundTrip<DeleteSkybotJobBinder>(defaultProxy, out string markup);
			Assert.DoesNotContain("PROXYSERVER", markup);
			Assert.DoesNotContain("PROXYUSERNAME", markup);

			// Custom proxy without authentication: the server is kept, but the proxy password must
			// be neither saved nor loaded.
			var noAuth = new DeleteSkybotJobBinder { Password = "p", ProxyType = Binders.ProxyType.Custom, ProxyServer = "proxy.local", ProxyPort = "8080", UseAuth = false, ProxyUser = "u", ProxyPassword = "pp" };
			var loaded = RoundTrip<DeleteSkybotJobBinder>(noAuth, out markup);
			Assert.Equal("proxy.local", loaded.ProxyServer);
			Assert.False(loaded.UseAuth);
			Assert.Null(loaded.ProxyPassword);
			Assert.DoesNotContain("PROXYPASSWORD", markup);
		}

		[Fact]
		public void SessionModeSavesOnlyTheSessionName()
		{
			// In session mode only the session name and the step's object name should survive. The
			// IP and password set here are expected to vanish from the markup.
			var binder = new HoldSkybotJobBinder { HostTypeConnection = HostTypeConnection.Session, SessionName = "Main", IP = "sched.local", Password = "p", ObjectName = "Nightly" };

			var loaded = RoundTrip<HoldSkybotJobBinder>(binder, out string markup);

			Assert.Equal((HostTypeConnection.Session, "Main", "Nightly"), (loaded.HostTypeConnection, loaded.SessionName, loaded.ObjectName));
			Assert.Null(loaded.IP);
			Assert.DoesNotContain("Password", markup);
		}

		[Fact]
		public void CreateSessionRoundTripsWithManualProxyAndACredentialReference()
		{
			// Uses the ProxyType enum of the Skybot namespace, aliased above, whose Manual member
			// plays the part of Custom. The password is a credential reference, not a secret.
			var binder = new CreateSkybotSessionBinder
			{
				IP = "sched.local", Port = "80", UserName = "admin", Password = "AMCredential:SchedulerAdmin", SessionName = "Main",
				ProxyType = SkybotProxyType.Manual, ProxyServer = "proxy.local", ProxyPort = "3128", UseAuth = true,
				ProxyUser = "puser", ProxyPassword = "proxy-pass"
			};

			var loaded = RoundTrip<CreateSkybotSessionBinder>(binder, out string markup);

			Assert.Equal(("sched.local", "80", "admin", "Main"), (loaded.IP, loaded.Port, loaded.UserName, loaded.SessionName));
			Assert.Equal("AMCredential:SchedulerAdmin", loaded.Password);
			Assert.Equal((SkybotProxyType.Manual, "proxy.local", "3128", true, "puser", "proxy-pass"),
				(loaded.ProxyType, loaded.ProxyServer, loaded.ProxyPort, loaded.UseAuth, loaded.ProxyUser, loaded.ProxyPassword));
			// The "AMCredential:" prefix must stay readable in the Password attribute, while the
			// credential's name must not appear in plain text. Load must still give back the whole
			// reference.
			Assert.DoesNotContain("SchedulerAdmin", markup);
			Assert.Contains("Password=\"AMCredential:", markup);
			Assert.DoesNotContain("proxy-pass", markup);
		}

		[Fact]
		public void FilterRowsRoundTripInOrderWithTheDataset()
		{
			// Three filter rows whose order must come back unchanged; the assertion joins each row
			// as name=value, in sequence.
			var binder = new ListSkybotJobBinder { DatasetName = "Jobs" };
			binder.ParamBinder.Add(new JobParametersBinder { VariableNames = "AgentGroupName", VariableValues = "Finance" });
			binder.ParamBinder.Add(new JobParametersBinder { VariableNames = "Name", VariableValues = "Payroll Export" });
			binder.ParamBinder.Add(new JobParametersBinder { VariableNames = "AgentID", VariableValues = "2" });

			var loaded = RoundTrip<ListSkybotJobBinder>(binder, out _);

			Assert.Equal("Jobs", loaded.DatasetName);
			Assert.Equal(new[] { "AgentGroupName=Finance", "Name=Payroll Export", "AgentID=2" },
				loaded.ParamBinder.Select(row => row.VariableNames + "=" + row.VariableValues));
		}

		/// <summary>
		/// Every field that a family of step binders adds to the session part comes back.
		/// </summary>
		[Theory]
		[InlineData(typeof(DeleteSkybotJobBinder))]
		[InlineData(typeof(CloneSkybotJobBinder))]
		[InlineData(typeof(GetSkybotVariableBinder))]
		[InlineData(typeof(WaitSkybotJobSuiteBinder))]
		[InlineData(typeof(RunSkybotJobBinder))]
		[InlineData(typeof(UpdateSkybotVariableBinder))]
		[InlineData(typeof(EndSkybotSessionBinder))]
		public void EachBinderFamilyRoundTripsItsFields(Type binderType)
		{
			// Picks every public writable string property but leaves out those that
			// ConnectionBinder also has, matched by name, when the binder derives from it. Only
			// the fields the family adds are checked, and the connection fields stay null.
			var fields = binderType.GetProperties()
				.Where(property => property.PropertyType == typeof(string) && property.CanWrite
					&& !(typeof(ConnectionBinder).IsAssignableFrom(binderType) && typeof(ConnectionBinder).GetProperty(property.Name) != null))
				.ToList();
			// Guards against a type with no such fields passing with nothing checked.
			Assert.NotEmpty(fields);
			var binder = (IActivityBinder)Activator.CreateInstance(binderType);
			foreach (PropertyInfo field in fields)
				field.SetValue(binder, "value of " + field.Name);

			// Null markup gives an empty AMPARAM element. Each field holds a value carrying its
			// own name, so two fields saved into the same attribute, or swapped, fail the
			// comparison.
			var saved = AmPluginComponent.CreateParam(null);
			((dynamic)binder).Save(saved, Pane);
			var loaded = (IActivityBinder)Activator.CreateInstance(binderType);
			loaded.Load(AmPluginComponent.CreateParam(saved.Markup), Pane);

			foreach (PropertyInfo field in fields)
				Assert.Equal("value of " + field.Name, field.GetValue(loaded));
		}
	}
}
