// Plays Office 2003's part for the add-in, and no more: Office's setup writes the InstallRoot key, Office
// loads the add-in through IDTExtensibility2, documents are opened in it, the user clicks the add-in's
// command, and Office unloads the add-in when it closes.
//   OfficeHost.exe [word|excel|powerpoint] [document ...]
using System;
using System.IO;
using Microsoft.Win32;

static class Program
{
	[STAThread]
	static int Main(string[] args)
	{
		// Office's setup: the folder that holds the add-in's index
		const string InstallRootKey = @"SOFTWARE\Microsoft\Office\11.0\Word\InstallRoot";
		// CreateSubKey opens the key when it exists and creates it otherwise. Writing under
		// LocalMachine needs write access to that hive.
		using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallRootKey))
		{
			// An existing Path is left as it is, so only a missing value is filled in.
			if (null == key.GetValue("Path"))
			{
				string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft Office", "OFFICE11");
				Directory.CreateDirectory(folder);
				// The stored folder ends with a separator, e.g. "...\Microsoft Office\OFFICE11\".
				key.SetValue("Path", folder + Path.DirectorySeparatorChar);
			}
		}

		// The first argument picks the host and is matched case-insensitively. With no arguments,
		// Word is used and no documents are opened.
		string kind = args.Length > 0 ? args[0].ToLowerInvariant() : "word";
		object application;
		Action<string> open;
		// Missing.Value stands for each omitted optional COM parameter.
		object missing = System.Reflection.Missing.Value;
		switch (kind)
		{
			case "word":
				var word = new Microsoft.Office.Interop.Word.Application();
				application = word;
				// Word's Open takes every parameter by ref, so the file name is first put into a
				// local object.
				open = f => { object name = f; word.Documents.Open(ref name, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing); };
				break;
			case "excel":
				var excel = new Microsoft.Office.Interop.Excel.Application();
				application = excel;
				open = f => excel.Workbooks.Open(f, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
				break;
			case "powerpoint":
				var ppt = new Microsoft.Office.Interop.PowerPoint.Application();
				application = ppt;
				// The arguments are FileName, ReadOnly, Untitled and WithWindow: the file opens
				// read-write, keeps its title, and gets a window.
				open = f => ppt.Presentations.Open(f, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
				break;
			default:
				Console.Error.WriteLine("usage: OfficeHost.exe [word|excel|powerpoint] [document ...]");
				return 2;
		}

		// Office loads the add-in
		var addIn = new syveZo.Connect();
		// This one empty array is passed by ref to every IDTExtensibility2 call.
		Array custom = new object[0];
		// The add-in is connected before any document opens, so its open handlers see every
		// document below.
		addIn.OnConnection(application, Extensibility.ext_ConnectMode.ext_cm_Startup, addIn, ref custom);
		addIn.OnStartupComplete(ref custom);

		// the documents named on the command line are opened in Office
		for (int i = 1; i < args.Length; i++)
		{
			try
			{
				open(args[i]);
			}
			catch (System.Runtime.InteropServices.COMException ex)
			{
				// A document that fails to open is reported, and the remaining ones are still
				// tried.
				Console.Error.WriteLine(ex.Message + " " + args[i]);
			}
		}

		// the user clicks the add-in's command, then closes Office
		addIn.ShowDocList();
		// Shutdown follows Office's order: OnBeginShutdown, then OnDisconnection, which detaches
		// the open handlers.
		addIn.OnBeginShutdown(ref custom);
		addIn.OnDisconnection(Extensibility.ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
		return 0;
	}
}
