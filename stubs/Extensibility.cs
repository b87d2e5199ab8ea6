// Stand-in for Extensibility.IDTExtensibility2, the interface through which Office loads a COM add-in.
using System;

namespace Extensibility
{
	/// <summary>
	/// Only four connect modes here; the real enum also has ext_cm_Solution and ext_cm_UISetup.
	/// </summary>
	public enum ext_ConnectMode { ext_cm_AfterStartup, ext_cm_Startup, ext_cm_External, ext_cm_CommandLine }

	public enum ext_DisconnectMode { ext_dm_HostShutdown, ext_dm_UserClosed }

	/// <summary>
	/// A plain .NET interface here; the real one is a COM interface that Office calls through COM.
	/// </summary>
	public interface IDTExtensibility2
	{
		void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom);

		void OnDisconnection(ext_DisconnectMode removeMode, ref Array custom);

		void OnAddInsUpdate(ref Array custom);

		void OnStartupComplete(ref Array custom);

		void OnBeginShutdown(ref Array custom);
	}
}
