using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using syveZo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OfficeAssistant.Tests
{
    /// <summary>
    /// The index of one test run, in its own temporary folder named by Office's InstallRoot key, and ways to drive
    /// the add-in's windows: private handlers by reflection, modal windows answered as they open.
    /// </summary>
    public static class Env
    {
        /// <summary>
        /// A folder per run keeps its index and registry apart from other runs; the tests share it
        /// and run one at a time.
        /// </summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "oa-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly OffiDoc_DataProvider Dp;
        public static string Docs;
        private static int s_folders;

        static Env()
        {
            Directory.CreateDirectory(Root);
            // Mono keeps its emulated registry at this path, so it is set before the first
            // registry use.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            // The index is located from this key, so the key must be written before GetInstance;
            // JobTests restores the same value.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Office\11.0\Word\InstallRoot"))
                key.SetValue("Path", Root + Path.DirectorySeparatorChar);
            // The one provider for the whole run. JobTests swaps the static instance and then puts
            // this one back.
            Dp = OffiDoc_DataProvider.GetInstance();
        }

        /// <summary>An empty index (but the root catalog), default settings, all types shown, a new documents folder.</summary>
        public static void Reset()
        {
            Sql("DELETE FROM tbl_doclist");
            // The root catalog "00" stays, since catalogs are added under it.
            Sql("DELETE FROM tbl_catalog WHERE number<>'00'");
            Dp.SetUserSettings(0, false, false, false, 2);
            Dp.SetDocTypeFilter(true, true, true);
            // A new folder per test keeps files from earlier tests out of the way.
            Docs = NewFolder();
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Root, "docs" + ++s_folders);
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static int Sql(string sql)
        {
            return (int)Call(Dp, "SqlExecNonQuery", sql);
        }

        /// <summary>A document on disk in Docs, recorded as the scan records it, last used at the given time.</summary>
        public static DOC_LISTITEM Seed(string name, int type = 0, DateTime? time = null, string body = "text")
        {
            File.WriteAllText(Path.Combine(Docs, name), body);
            Dp.CheckDoc2(Docs, name, type, time ?? DateTime.Now);
            // A fuzzy search may also return longer names; Single on the exact name picks this
            // record and throws if the name was seeded twice.
            return Dp.GetDocList_FuzzyName(name).Single(d => d.name == name);
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Finds instance methods only; an overloaded name throws AmbiguousMatchException.
            MethodInfo mi = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            try { return mi.Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>Runs an event handler of the window as its control would.</summary>
        public static void Fire(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>Runs the action; each window it opens is handed in turn to the next step (a window no step is
        /// left for is closed). Returns each window's text: a message box's message, else its title.</summary>
        public static List<string> Modal(Action action, params Action<Form>[] steps)
        {
            var said = new List<string>();
            var queue = new Queue<Action<Form>>(steps);
            // Windows open before the action are not handed to any step.
            var known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // A Windows Forms timer ticks on the UI thread, so it also runs inside the message
            // loop of a modal window the action shows.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // A window not yet visible is left unrecorded and picked up on a later tick.
                    if (known.Contains(form) || !form.Visible) continue;
                    known.Add(form);
                    // A window with a private msgbox_text field is taken as a message box, and its
                    // text is recorded instead of its title.
                    FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    said.Add(message != null ? (string)message.GetValue(form) : form.Text);
                    // With no step left, the window is closed so that the action can return.
                    Action<Form> step = queue.Count > 0 ? queue.Dequeue() : (f => f.Close());
                    // BeginInvoke runs the step after this tick, so a window the step opens is
                    // seen on a later tick.
                    form.BeginInvoke(step, form);
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            // Every step must have been used, or an expected window never opened.
            Assert.Empty(queue);
            return said;
        }

        public static Action<Form> Answer(DialogResult result)
        {
            // Setting DialogResult closes a modal window with that result.
            return f => f.DialogResult = result;
        }

        /// <summary>The main window for Word on the current index, shown as Office shows it, but not modally.</summary>
        public static Form_FileList OpenList(object application = null, int docType = 0)
        {
            var form = new Form_FileList(docType, application ?? new Microsoft.Office.Interop.Word.Application());
            form.Show();
            return form;
        }

        public static ListView List(Form_FileList form)
        {
            return Get<ListView>(form, "lvDocList");
        }

        public static string[] Names(Form_FileList form)
        {
            // Sorted by text, so comparisons do not depend on grouping or view order.
            return List(form).Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n).ToArray();
        }

        public static void Select(Form_FileList form, string name)
        {
            List(form).Items.Cast<ListViewItem>().Single(i => i.Text == name).Selected = true;
        }

        public static string Status(Form_FileList form, string label)
        {
            return Get<ToolStripStatusLabel>(form, label).Text;
        }
    }
}
