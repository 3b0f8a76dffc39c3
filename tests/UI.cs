/*
 * Hosts the tests of the program's windows on one background STA thread that keeps a message loop
 * running. Run posts each test to that thread and blocks the calling thread until the test ends or
 * 120 seconds pass, then rethrows any failure. Modal dialogs are answered by Windows Forms timers,
 * which tick inside the dialog's own message loop. An answer that throws is kept in a shared
 * static field, and Run rethrows it after the test returns. The other helpers find controls and
 * tool strip items by text and raise clicks or window messages on them, most of them pumping
 * messages afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Struktograf2.Tests
{
    /// <summary>
    /// Runs the tests on one thread with a message loop, the way the program runs, and lets them
    /// click, type and answer dialogs through the program's own controls.
    /// </summary>
    static class UI
    {
        /// <summary>
        /// Hidden form owned by the UI thread; BeginInvoke on it is how work reaches that thread.
        /// It stays null until the first start.
        /// </summary>
        private static Form invoker;
        /// <summary>
        /// Holds the first exception thrown by a dialog answer during the current Run, and is reset
        /// at the start of each Run.
        /// </summary>
        private static Exception answerError;

        private static void start()
        {
            // The thread is created once and reused by every later Run.
            if (invoker != null)
                return;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                invoker = new Form();
                // Reading Handle creates the window handle, which BeginInvoke needs; setting ready
                // only afterwards keeps start from returning before invoker can be invoked.
                IntPtr handle = invoker.Handle;
                ready.Set();
                // Runs a message loop with no main form, so it lasts as long as the process.
                Application.Run();
            });
            // Windows Forms controls and dialogs require an STA thread.
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread lets the test process exit even though the loop never ends.
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        /// <summary>
        /// Starts the program's main window, runs the test on it and closes it afterwards.
        /// </summary>
        public static void Run(Action<mainForm> test)
        {
            start();
            Exception error = null;
            // The test runs on the UI thread; error is set there and read here only after the wait
            // completes.
            IAsyncResult result = invoker.BeginInvoke((MethodInvoker)delegate
            {
                mainForm main = null;
                answerError = null;
                try
                {
                    // Resets static state so one test's selection mode does not carry into the
                    // next.
                    Structogram.multipleSelect = false;
                    main = new mainForm();
                    main.Show();
                    // Pumps pending messages so the window is shown before the test touches it.
                    Application.DoEvents();
                    test(main);
                    // A failed answer closed its dialog and let the test go on; its error is
                    // reported here instead of a pass.
                    if (answerError != null)
                        throw answerError;
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    if (main != null)
                    {
                        // Runs even when the test threw: Modified is cleared on each structogram,
                        // the window is closed, and messages are pumped so the close is processed
                        // before the next Run.
                        foreach (Structogram s in main.getStructograms())
                            s.Modified = false;
                        main.Close();
                        Application.DoEvents();
                    }
                }
            });
            // A dialog left open with no answer blocks the delegate in its modal loop, and only
            // this timeout ends the wait.
            if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(120)))
                throw new TimeoutException("the program did not answer (a dialog left open?)");
            // Rethrows on the test thread while keeping the stack trace from the UI thread.
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Answers the next dialog of type T once it is shown.
        /// </summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            // The returned timer is dropped, so this wait cannot be cancelled.
            Answer(f => true, answer);
        }

        /// <summary>
        /// Polls every 50 ms on the UI thread for the first visible open form of type T that which
        /// accepts. Ticks also run inside a modal dialog's loop, which is how ShowDialog calls get
        /// answered.
        /// </summary>
        public static System.Windows.Forms.Timer Answer<T>(Func<T, bool> which, Action<T> answer) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && which(f));
                if (form == null)
                    return;
                // Stopping before answering means a dialog is answered once, even if answer pumps
                // messages and more ticks would otherwise fire.
                timer.Stop();
                timer.Dispose();
                try
                {
                    answer(form);
                }
                catch (Exception e)
                {
                    // A failed answer closes its dialog, so the test goes on and reports it.
                    answerError = answerError ?? e;
                    form.Close();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Answers the next message box: hands its text over and presses the button (OkClick,
        /// YesClick, NoClick). Disposing the returned timer stops waiting.
        /// </summary>
        public static System.Windows.Forms.Timer AnswerMessageBox(Action<string> seen, string button = "OkClick")
        {
            // The form is matched by type name. Its text is read from the private field
            // msgbox_text, and the private handler named by button is invoked with the form as
            // sender. A missing field or method throws inside the answer and ends up in
            // answerError.
            return Answer<Form>(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                seen((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                f.GetType().GetMethod(button, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { f, EventArgs.Empty });
            });
        }

        public static void Button(Control form, string text)
        {
            // Searches nested controls too; First throws when no button has exactly that text.
            All<Button>(form).First(b => b.Text == text).PerformClick();
        }

        /// <summary>
        /// Enters a new variable in the variables dialog and takes it over.
        /// </summary>
        public static void AddVariable(VariablesForm form, string name, string type)
        {
            form.txtName.Text = name;
            // Single throws unless exactly one combo box in the dialog is named cmbTyp.
            All<ComboBox>(form).Single(c => c.Name == "cmbTyp").SelectedItem = type;
            Button(form, Properties.Resources.btnAccept);
        }

        public static StructogramWindow Window(mainForm main)
        {
            // Returns null when no MDI child is active; a child of another type throws
            // InvalidCastException.
            return (StructogramWindow)main.ActiveMdiChild;
        }

        public static IEnumerable<T> All<T>(Control root) where T : Control
        {
            // Depth-first and lazy: each control comes before its own children, and the tree is
            // read only while the result is enumerated.
            foreach (Control c in root.Controls)
            {
                if (c is T)
                    yield return (T)c;
                foreach (T t in All<T>(c))
                    yield return t;
            }
        }

        /// <summary>
        /// A toolbar button, menu item or context menu item by its text or tool tip.
        /// </summary>
        public static ToolStripItem Item(IEnumerable<ToolStrip> strips, string text)
        {
            // Strips are searched in the given order, and the first match wins.
            foreach (ToolStrip strip in strips)
            {
                ToolStripItem item = find(strip.Items, text);
                if (item != null)
                    return item;
            }
            throw new ArgumentException("no item " + text);
        }

        private static ToolStripItem find(ToolStripItemCollection items, string text)
        {
            foreach (ToolStripItem item in items)
            {
                // An item is checked before its drop-down items, so a menu whose own text matches
                // wins over a child with the same text.
                if (item.Text == text || item.ToolTipText == text)
                    return item;
                if (item is ToolStripMenuItem)
                {
                    ToolStripItem inner = find(((ToolStripMenuItem)item).DropDownItems, text);
                    if (inner != null)
                        return inner;
                }
            }
            return null;
        }

        public static void Menu(mainForm main, string text)
        {
            Item(new ToolStrip[] { main.MainMenuStrip }, text).PerformClick();
            // Lets messages posted by the click be handled before the test goes on.
            Application.DoEvents();
        }

        public static void Tool(StructogramWindow window, string text)
        {
            Item(All<ToolStrip>(window), text).PerformClick();
            Application.DoEvents();
        }

        public static void ContextMenu(Control c, string text)
        {
            Item(new ToolStrip[] { c.ContextMenuStrip }, text).PerformClick();
            Application.DoEvents();
        }

        public static ElementControl Control(StructogramWindow window, Element e)
        {
            return window.structogramControl1.getElementControl(e);
        }

        /// <summary>
        /// Raises one of the control's protected On... event methods, as the windowing system does.
        /// </summary>
        public static void Raise(Control c, string method, EventArgs e)
        {
            // The method is looked up by the exact runtime type of e, so a MouseEventArgs finds
            // OnMouseClick(MouseEventArgs).
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { e.GetType() }, null).Invoke(c, new object[] { e });
            Application.DoEvents();
        }

        public static void Click(Control c)
        {
            // Left button, one click, at x 5 and y 5 inside the control, wheel delta 0.
            Raise(c, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        /// <summary>
        /// Presses and releases the left mouse button on the control through its window messages,
        /// as the windowing system does.
        /// </summary>
        public static void Press(Control c)
        {
            // WndProc is taken from Control but invoked virtually, so the control's own override
            // handles the messages.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            // These are the left-button down and up messages. lParam packs y in the high word and
            // x in the low word: (5 << 16) | 5 = 327685 for the point 5, 5.
            foreach (int message in new[] { 0x201, 0x202 })
                wndProc.Invoke(c, new object[] { Message.Create(c.Handle, message, IntPtr.Zero, (IntPtr)((5 << 16) | 5)) });
            Application.DoEvents();
        }

        public static string TempDir(string name)
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "struktograf-" + name);
            // Content left by an earlier run is deleted, so each test starts with an empty
            // directory.
            if (System.IO.Directory.Exists(dir))
                System.IO.Directory.Delete(dir, true);
            System.IO.Directory.CreateDirectory(dir);
            return dir;
        }

        public static Structogram ActiveStructogram(mainForm main)
        {
            // Throws NullReferenceException when no structogram window is active, because Window
            // then returns null.
            return Window(main).getStructogram();
        }

        public static List<Element> Elements(mainForm main)
        {
            return ActiveStructogram(main).getContent().getElements();
        }
    }
}
