/*
 * Lets tests drive the consoles' real forms: it writes the settings file the program reads, opens
 * a console, and reaches private members by reflection. It answers modal dialogs from a timer and
 * pumps the message loop so WinForms timers fire. Reset undoes the shared state after each test.
 * That state, together with Console.Out, is why test parallelization is switched off for the
 * assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives the program's own forms from a test: settings file, private members, modal dialogs
    /// answered as an operator would, and the WinForms timers pumped.
    /// </summary>
    public static class Harness
    {
        /// <summary>
        /// The test assembly's folder: default.ini is read from it and configPLUS260S.ini is
        /// written into it.
        /// </summary>
        public static readonly string AppBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        private static readonly List<System.Windows.Forms.Timer> answering = new List<System.Windows.Forms.Timer>();
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Config(params (int line, string value)[] values)
        {
            string[] lines = File.ReadAllLines(Path.Combine(AppBase, "default.ini"), Encoding.UTF8);
            foreach (var (line, value) in values)
            {
                lines[line - 1] = lines[line - 1].Substring(0, 11) + value;
            }
            File.WriteAllLines(Path.Combine(AppBase, "configPLUS260S.ini"), lines, Encoding.UTF8);
        }

        /// <summary>
        /// Writes the settings file and shows the console as the start does, with its display.
        /// </summary>
        public static T Open<T>(params (int line, string value)[] settings) where T : Form, new()
        {
            Config(settings);
            T board = new T();
            // Show runs the form's Load handler, and the 300 ms pump lets startup messages and
            // early timer ticks run before the test looks.
            board.Show();
            Pump(300);
            return board;
        }

        /// <summary>
        /// Picks the numbers, each on its tab page as the operator would, and presses the console's
        /// call button (確定 on the two-queue ones); returns what was played.
        /// </summary>
        public static string Call(Form board, params int[] picks)
        {
            foreach (int n in picks)
            {
                // PerformClick does nothing for a button that cannot be selected, and a button on
                // a hidden tab page cannot be, so its page is brought forward first.
                Button pick = Find<Button>(board, "button" + n);
                ((TabControl)pick.Parent.Parent).SelectedTab = (TabPage)pick.Parent;
                pick.PerformClick();
            }
            // Consoles that have Button3001 (確定) are called with it; the others are called with
            // Button1001.
            Control[] confirm = board.Controls.Find("Button3001", true);
            Button call = confirm.Length > 0 ? (Button)confirm[0] : Find<Button>(board, "Button1001");
            // Returns what was written to standard output during the click; playback prints a line
            // naming the sound file, so an empty string means nothing played.
            return Console(() => call.PerformClick());
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Takes the first method with that name and parameter count, so same-arity overloads
            // cannot be told apart; no match throws InvalidOperationException.
            MethodInfo info = target.GetType().GetMethods(All).First(m => m.Name == method && m.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the method's own exception so the test sees what the program threw, not
                // the reflection wrapper.
                throw e.InnerException;
            }
        }

        public static T Get<T>(object target, string member)
        {
            FieldInfo field = target.GetType().GetField(member, All);
            // Fields are tried before properties; a name that is neither ends in
            // NullReferenceException.
            return (T)(field != null ? field.GetValue(target) : target.GetType().GetProperty(member, All).GetValue(target));
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches the whole control tree and takes the first match; no match throws
            // IndexOutOfRangeException.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// A modal dialog blocks the click that opened it, but its message loop keeps this 50 ms
        /// timer ticking. Each newly visible form of type T is handed to answer once, and the
        /// returned list fills as forms appear.
        /// </summary>
        public static List<T> Answer<T>(Action<T> answer) where T : Form
        {
            List<T> seen = new List<T>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Copied to a list because answering can close a form and change OpenForms during
                // the loop.
                foreach (T form in Application.OpenForms.OfType<T>().Where(f => f.Visible && !seen.Contains(f)).ToList())
                {
                    seen.Add(form);
                    answer(form);
                }
            };
            answering.Add(timer);
            timer.Start();
            return seen;
        }

        public static void Pump(int ms)
        {
            // WinForms timers tick only while this thread handles messages, so waiting is done by
            // pumping rather than by sleeping alone.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static string Console(Action action)
        {
            TextWriter before = System.Console.Out;
            StringWriter writer = new StringWriter();
            System.Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                // Restored in finally so a throwing action does not leave later output captured.
                System.Console.SetOut(before);
            }
            return writer.ToString();
        }

        public static void Reset()
        {
            foreach (System.Windows.Forms.Timer timer in answering)
            {
                timer.Dispose();
            }
            answering.Clear();
            // Closing a form changes OpenForms, hence the copy.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
                form.Dispose();
            }
        }
    }
}
