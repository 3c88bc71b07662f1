using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace FenvoLin.Tests
{
    /// <summary>
    /// Runs window code on one thread with a message loop, as AutoCAD's own window thread does,
    /// and answers the modal dialogs that code opens with the answers a test queued (closing the
    /// dialog when none is queued). Dialogs lists each modal dialog seen, as "title: text".
    /// </summary>
    public static class Ui
    {
        public static readonly List<string> Dialogs = new List<string>();
        static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        static readonly HashSet<Form> seen = new HashSet<Form>();
        static readonly Control marshal;

        static Ui()
        {
            var ready = new ManualResetEventSlim();
            Control control = null;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    control = new Control();
                    control.CreateControl();
                    var timer = new System.Windows.Forms.Timer { Interval = 50 };
                    timer.Tick += (s, e) => AnswerDialogs();
                    timer.Start();
                }
                catch (Exception e) { failure = e; }
                ready.Set();
                if (failure == null) Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            // A window thread that could not start (no display, say) fails the tests, not hangs them.
            if (failure != null) throw new Exception("The window thread did not start: " + failure.Message, failure);
            marshal = control;
        }

        public static T Get<T>(Func<T> read)
        {
            T result = default(T);
            Exception error = null;
            marshal.Invoke(new Action(() => { try { result = read(); } catch (Exception e) { error = e; } }));
            if (error != null) throw new Exception("On the window thread: " + error.Message, error);
            return result;
        }

        public static void Do(Action action) => Get(() => { action(); return 0; });

        /// <summary>Queues the answer for the next modal dialog.</summary>
        public static void Answer(Action<Form> answer) => answers.Enqueue(answer);

        public static void Answer(DialogResult result) => Answer(form => form.DialogResult = result);

        /// <summary>Answers an input box with the text, as typed and confirmed with OK.</summary>
        public static void Type(string text) => Answer(form =>
        {
            All(form).OfType<TextBox>().First().Text = text;
            All(form).OfType<Button>().First().PerformClick();
        });

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (var grandChild in All(child)) yield return grandChild;
            }
        }

        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        static void AnswerDialogs()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !seen.Contains(f)).ToList())
            {
                seen.Add(form);
                var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) ?? form.GetType().Name;
                Dialogs.Add(form.Text + ": " + text);
                var answer = answers.Count > 0 ? answers.Dequeue() : (f => f.Close());
                marshal.BeginInvoke(new Action(() => answer(form)));
            }
        }
    }
}
