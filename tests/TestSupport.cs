/*
 * Test helpers that drive the program's forms as a user would. Ui.Run gives each test body its own
 * STA thread with a real message loop: it deletes test.db and the EsignData* files, resets the
 * global date, user and message sink, then runs the body once a hidden host form is shown and
 * rethrows any failure on the test thread. Reflection helpers reach private fields and handlers.
 * WaitFor and Dialogs pump messages so modal windows and timers keep working, and Draw feeds the
 * signature pad mouse events. Tests run one at a time because they share these globals and files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AdvancedEsign;
using AdvancedEsign.BLL;
using AdvancedEsign.Controls;
using GlobalData;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdvancedEsign.Tests
{
    /// <summary>Records the messages the program shows, answering its Yes/No questions with Answer.</summary>
    class RecordingValidation : Validation
    {
        public List<string> Messages = new List<string>();
        /// <summary>
        /// Every Yes/No question gets this answer; a test sets No before the call to take the other
        /// branch.
        /// </summary>
        public DialogResult Answer = DialogResult.Yes;
        public override void MsgBox(string msg) { Messages.Add(msg); }
        public override DialogResult MsgBoxWarningYesNo(string msg) { Messages.Add(msg); return Answer; }
        /// <summary>
        /// Null when nothing has been shown yet.
        /// </summary>
        public string Last => Messages.LastOrDefault();
    }

    /// <summary>Runs each test on its own UI thread against a fresh sample database, driving the forms as a user does.</summary>
    static class Ui
    {
        /// <summary>
        /// Finds public and private instance members, but never static ones.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Run(Action<RecordingValidation> body)
        {
            // Set on the UI thread and read only after Join, which makes the write visible here.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                var messages = new RecordingValidation();
                try
                {
                    // Deletions are relative, so the current directory is fixed to the program
                    // folder first.
                    Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    File.Delete("test.db");
                    foreach (string f in Directory.GetFiles(".", "EsignData*")) File.Delete(f);
                    GlobalVariables.CurrentDate = DateTime.Today;
                    GlobalVariables.UserRID = null;
                    // Messages go to the recorder instead of dialog boxes, so nothing blocks
                    // waiting for a click.
                    Validation.v = messages;
                    // The body runs inside a real message loop, as the program's forms do under Application.Run.
                    var host = new Waiter();
                    // Close in finally ends Application.Run whether the body passed or threw.
                    host.Shown += (s, e) =>
                    {
                        try { body(messages); }
                        catch (Exception ex) { failure = ex; }
                        finally { host.Close(); }
                    };
                    Application.Run(host);
                }
                catch (Exception ex) { failure = ex; }
                finally
                {
                    // Forms the body left open are disposed, so the next test's thread starts with
                    // none.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // A body that never returns fails the test after two minutes instead of blocking the
            // run.
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the test hung");
            // The original exception, with its stack trace, stays as InnerException.
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        public static T Get<T>(object target, string field)
        {
            // Walks up base types, because GetField on a derived type does not return private
            // fields declared in a base class.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, All);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(field);
        }

        public static object Call(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                // Matches by name and argument count only. Exceptions thrown by the called method
                // arrive wrapped in TargetInvocationException.
                MethodInfo m = t.GetMethods(All).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(target, args);
            }
            throw new MissingMethodException(method);
        }

        /// <summary>Clicks a handler the way the designer wires it: (sender, EventArgs.Empty).</summary>
        public static void Click(object form, string handler) { Call(form, handler, form, EventArgs.Empty); }

        /// <summary>
        /// Returns at once if the condition already holds. Otherwise it pumps messages every 20 ms,
        /// so timers and BeginInvoke calls on this thread still run, and it fails after 20 seconds.
        /// </summary>
        public static void WaitFor(Func<bool> condition, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A 1x1 form off-screen and out of the taskbar, used only to host the message loop.
        /// </summary>
        class Waiter : Form
        {
            public Waiter() { ShowInTaskbar = false; StartPosition = FormStartPosition.Manual; Location = new Point(-2000, -2000); Size = new Size(1, 1); }
        }

        /// <summary>Types into a search box and clicks the first match in its list.</summary>
        public static void Pick(SearchCombo box, string text)
        {
            box.TextBox1.Text = text;
            // Lets the box handle the text change before the match list's visibility is checked.
            Application.DoEvents();
            Assert.True(box.SetCtr.Visible, "no match listed for " + text);
            // Cell (0,0) is the first listed match.
            Call(box.SetCtr, "OnCellClick", new DataGridViewCellEventArgs(0, 0));
        }

        /// <summary>Runs trigger; when a modal window of type T opens (then or later), runs act on it and closes it; failures surface here.</summary>
        public static void Modal<T>(Action trigger, Action<T> act) where T : Form
        {
            Dialogs<T>(trigger, act);
        }

        /// <summary>As Modal, for windows that open one after another: each act handles the next one, in order.</summary>
        public static void Dialogs<T>(Action trigger, params Action<T>[] acts) where T : Form
        {
            Exception failure = null;
            int done = 0;
            T current = null;
            // A WinForms timer ticks on this thread, also inside a modal window's own ShowDialog
            // loop, so it can reach a dialog opened during trigger.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // f != current skips the window just handled while it is still closing. Example
                // with acts a and b: a handles the first modal, b the next different one, then
                // done is 2 and later windows are left alone.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal && f != current);
                if (form == null || done == acts.Length) return;
                current = form;
                // Only the first failure is kept. The form is always closed, so a ShowDialog call
                // inside trigger returns.
                try { acts[done++](form); }
                catch (Exception ex) { failure = failure ?? ex; }
                finally { form.Close(); }
            };
            timer.Start();
            trigger();
            WaitFor(() => done == acts.Length, typeof(T).Name);
            timer.Dispose();
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        /// <summary>
        /// A one-point stroke: down and up at the same place.
        /// </summary>
        public static void Tap(Control pad, int x, int y) { Draw(pad, new Point(x, y)); }

        /// <summary>A pen stroke through the points, in the control's coordinates.</summary>
        public static void Draw(Control pad, params Point[] points)
        {
            // An empty points array throws here.
            Call(pad, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, points[0].X, points[0].Y, 0));
            foreach (Point p in points.Skip(1)) Call(pad, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
            Point last = points[points.Length - 1];
            Call(pad, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, last.X, last.Y, 0));
        }

        /// <summary>Logs in through the Login window: picks the user from the search list, types the password, presses Login.</summary>
        public static Login LogIn(string initials, string password)
        {
            var login = new Login();
            login.Show();
            // Pumps messages until Login has set both global queries, before any user is picked.
            WaitFor(() => GlobalVariables.PatientQuery != null && GlobalVariables.InsurancePlanQuery != null, "Login's queries");
            Pick(Get<SearchCombo>(login, "txtUsername"), initials);
            Get<TextBox>(login, "txtPassword").Text = password;
            Click(login, "btnLogin_Click");
            return login;
        }

        /// <summary>The E-Sign screen inside the main window, after the sample pharmacist logs in.</summary>
        public static global::Esign.Rx_Esign Esign()
        {
            LogIn("JS", "RPH123");
            // Single throws unless exactly one main window and one E-Sign child exist.
            return Application.OpenForms.OfType<MDIEsign>().Single().MdiChildren.OfType<global::Esign.Rx_Esign>().Single();
        }

        /// <summary>
        /// Throws when the query returns no rows.
        /// </summary>
        public static DataRow Row(string sql) { return DB.GetData(sql).Rows[0]; }
    }

    /// <summary>A mail sink on this machine for the forgotten-password mail: accepts one message and keeps its text.</summary>
    class SmtpSink : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port; Port reads it after Start.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public string Message = "";
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public SmtpSink()
        {
            listener.Start();
            // A background thread does not keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            // Accepts exactly one connection; Serve then ends.
            using (TcpClient client = listener.AcceptTcpClient())
            using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                writer.WriteLine("220 sink");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Commands other than DATA and QUIT get 250, so the client goes on through its
                    // greeting and envelope.
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "DATA")
                    {
                        writer.WriteLine("354 go on");
                        var text = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".") text.AppendLine(line);
                        // With several DATA commands, the last message is the one kept.
                        Message = text.ToString();
                        writer.WriteLine("250 ok");
                    }
                    else if (verb == "QUIT") { writer.WriteLine("221 bye"); break; }
                    else writer.WriteLine("250 ok");
                }
            }
        }

        public void Dispose() { listener.Stop(); }
    }
}
