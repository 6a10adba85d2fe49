using AutoMate.Utilities.v11;

namespace AutoMate.Plugins.BrareRa.Binders.Skybot
{
	/// <summary>
	/// The proxy of a session that the Create session step opens: the system's (Default), none,
	/// or a manually given one.
	/// </summary>
	public enum ProxyType
	{
		Default,
		NoProxy,
		Manual
	}

	/// <summary>
	/// Create session: a direct connection, kept under a session name for later steps. The proxy
	/// server and port count for a manual proxy only.
	/// </summary>
	public class CreateSkybotSessionBinder : ConnectionBinder
	{
		public ProxyType ProxyType { get; set; }

		public ProxyType[] ProxyTypes
		{
			get { return (ProxyType[])System.Enum.GetValues(typeof(ProxyType)); }
		}

		protected override bool IsCustomProxy
		{
			get { return ProxyType == ProxyType.Manual; }
		}

		public override void Load(AmlParam p, IActivityPane pane)
		{
			SessionName = p.GetString("SESSION");
			ProxyType = p.GetString("PROXYTYPE").StringToEnum(ProxyType.Default);
			LoadHost(p, pane);
		}

		public override void Save(AmlParam p, IActivityPane pane)
		{
			p.Set("SESSION", SessionName);
			SaveHost(p, pane, ProxyType);
		}
	}

	/// <summary>
	/// End session: the name of the session to close.
	/// </summary>
	public class EndSkybotSessionBinder : IActivityBinder
	{
		public string SessionName { get; set; }

		public void Load(AmlParam p, IActivityPane pane)
		{
			SessionName = p.GetString("SESSION");
		}

		public void Save(AmlParam p, IActivityPane pane)
		{
			p.Set("SESSION", SessionName);
		}
	}
}
