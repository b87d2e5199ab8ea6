// Stand-in for the Office 2003 host: Word, Excel and PowerPoint with the names of Office's interop assemblies.
// Opening a file checks that it is there and, as Office does, fails with a COMException when it is not; else it
// raises the application's open event with the opened document; nothing is shown or edited.
using System;
using System.IO;

namespace Microsoft.Office.Core
{
	/// <summary>
	/// Only two members here; the real MsoTriState also has msoCTrue, msoTriStateToggle and
	/// msoTriStateMixed.
	/// </summary>
	public enum MsoTriState { msoTrue = -1, msoFalse = 0 }
}

namespace Microsoft.Office.Interop
{
	/// <summary>An opened document: its folder and its file name.</summary>
	public class OpenedFile
	{
		public string Path;
		public string Name;

		internal static T Open<T>(string fileName, Action<T> openEvent) where T : OpenedFile, new()
		{
			if (!File.Exists(fileName))
				throw new System.Runtime.InteropServices.COMException("找不到文件。");
			string fullName = System.IO.Path.GetFullPath(fileName);
			T doc = new T { Path = System.IO.Path.GetDirectoryName(fullName), Name = System.IO.Path.GetFileName(fullName) };
			openEvent(doc);
			return doc;
		}
	}
}

namespace Microsoft.Office.Interop.Word
{
	public class Document : OpenedFile { }

	public class Documents
	{
		internal Application App;

		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
			ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
			ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
			ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
		{
			return OpenedFile.Open<Document>((string)FileName, App.Opened);
		}
	}

	public class Application
	{
		/// <summary>
		/// Constructing this starts nothing, whereas the real Word interop type launches Word
		/// through COM.
		/// </summary>
		public Application() { Documents = new Documents { App = this }; }

		public Documents Documents { get; private set; }

		/// <summary>
		/// An Action&lt;Document&gt; here; the real event uses Word's
		/// ApplicationEvents4_DocumentOpenEventHandler delegate, and the Excel and PowerPoint
		/// events likewise use their own delegate types.
		/// </summary>
		public event Action<Document> DocumentOpen;

		internal void Opened(Document doc)
		{
			if (DocumentOpen != null)
				DocumentOpen(doc);
		}
	}
}

namespace Microsoft.Office.Interop.Excel
{
	public class Workbook : OpenedFile { }

	public class Workbooks
	{
		internal Application App;

		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
			object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
			object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
		{
			return OpenedFile.Open<Workbook>(Filename, App.Opened);
		}
	}

	public class Application
	{
		public Application() { Workbooks = new Workbooks { App = this }; }

		public Workbooks Workbooks { get; private set; }

		public event Action<Workbook> WorkbookOpen;

		internal void Opened(Workbook doc)
		{
			if (WorkbookOpen != null)
				WorkbookOpen(doc);
		}
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using Microsoft.Office.Core;

	public class Presentation : OpenedFile { }

	public class Presentations
	{
		internal Application App;

		public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
		{
			return OpenedFile.Open<Presentation>(FileName, App.Opened);
		}
	}

	public class Application
	{
		public Application() { Presentations = new Presentations { App = this }; }

		public Presentations Presentations { get; private set; }

		public event Action<Presentation> PresentationOpen;

		internal void Opened(Presentation doc)
		{
			if (PresentationOpen != null)
				PresentationOpen(doc);
		}
	}
}
