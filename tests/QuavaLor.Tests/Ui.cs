using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuavaLor.Tests
{
    /// <summary>
    /// What the tests share: a database file of their own, and the answers to the modal dialogs
    /// and message boxes that the program's code opens, so that no test waits for a person.
    /// </summary>
    static class Ui
    {
        static string lastDir;

        /// <summary>
        /// Points the connection string's |DataDirectory| at a new empty folder, and deletes the
        /// previous test's, so that no file dialog opens in a folder of the test's images.
        /// </summary>
        public static string FreshDb()
        {
            if (lastDir != null) try { Directory.Delete(lastDir, true); } catch (IOException) { }
            string dir = Path.Combine(Path.GetTempPath(), "quavalor-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            return lastDir = dir;
        }

        /// <summary>
        /// Runs act; each modal window that opens meanwhile is handed to the next answer, which
        /// closes it. Returns the texts of the message boxes seen. Fails if a window is left
        /// without an answer, or an answer without a window.
        /// </summary>
        public static List<string> Answer(Action act, params Action<Form>[] answers)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            int next = 0;
            string error = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !handled.Contains(x));
                if (f == null) return;
                handled.Add(f);
                seen.Add(MessageOf(f));
                if (next >= answers.Length) { error = "unanswered window: " + f.Text + " " + MessageOf(f); f.DialogResult = DialogResult.Cancel; return; }
                answers[next++](f);
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            Assert.True(error == null, error);
            Assert.True(next == answers.Length, "answers left over: " + (answers.Length - next) + "; seen: " + string.Join(" | ", seen));
            return seen;
        }

        /// <summary>An answer that closes the window with the given result.</summary>
        public static Action<Form> Press(DialogResult result)
        {
            return f => f.DialogResult = result;
        }

        /// <summary>
        /// An answer to a file dialog: chooses the path and closes the dialog with OK, as its
        /// Open or Save button does once it has taken the name.
        /// </summary>
        public static Action<Form> ChooseFile(string path)
        {
            const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
            return f =>
            {
                // The dialog makes thumbnails of the folder's images on a thread that fails once the
                // dialog has closed: stop it first. Mono's own Stop waits for the lock that the thread
                // holds while it calls into this thread, so the two can wait for each other. Take the
                // lock while letting that call through, mark the maker stopped, and keep the lock: a
                // thread already past the mark then waits on it in the background instead of calling
                // into the closed dialog.
                foreach (Control v in All(f).Where(c => c.GetType().Name == "MWFFileView"))
                {
                    FieldInfo maker = v.GetType().GetField("thumbCreator", any);
                    object creator = maker.GetValue(v);
                    if (creator == null) continue;
                    object gate = creator.GetType().GetField("lockobject", any).GetValue(creator);
                    while (!System.Threading.Monitor.TryEnter(gate)) Application.DoEvents();
                    creator.GetType().GetField("stopped", any).SetValue(creator, true);
                    maker.SetValue(v, null);
                }
                var dialog = (FileDialog)f.GetType().GetField("owner", any).GetValue(f);
                dialog.FileName = path;
                typeof(FileDialog).GetField("disable_form_closed_event", any).SetValue(dialog, true);
                f.DialogResult = DialogResult.OK;
            };
        }

        public static IEnumerable<Control> All(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in All(x)) yield return y;
            }
        }

        /// <summary>The text of a message box, or the caption of any other window.</summary>
        public static string MessageOf(Form f)
        {
            FieldInfo t = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return t != null ? (string)t.GetValue(f) : f.Text;
        }

        /// <summary>Calls a non-public method of the program, as its own event would.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Reads a non-public field of the program's forms.</summary>
        public static T Get<T>(object target, string field)
        {
            FieldInfo f = target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return (T)f.GetValue(target);
        }
    }
}
