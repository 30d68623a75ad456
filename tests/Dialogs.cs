using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the modal dialogs the program opens while a test runs, so no test waits on one.
    /// A timer on the test's thread looks at the open modal forms: a message box is answered with
    /// the next result queued (OK when none is) and its text recorded; any other modal form is
    /// handed to the test's own handler, which returns false to leave the form alone. A form left
    /// unanswered for 10 s is closed and recorded.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        private readonly Func<Form, bool> handler;
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly HashSet<Form> handled = new HashSet<Form>();
        private readonly Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
        private Exception failure;

        public Dialogs(Func<Form, bool> handler = null)
        {
            this.handler = handler;
            timer.Tick += delegate { Look(); };
            timer.Start();
        }

        public Dialogs Answer(params DialogResult[] results)
        {
            foreach (DialogResult r in results) Answers.Enqueue(r);
            return this;
        }

        private void Look()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms) forms.Add(f);
            foreach (Form f in forms)
            {
                if (!f.Modal || !f.Visible || handled.Contains(f)) continue;
                if (f.GetType().Name == "MessageBoxDlg")
                {
                    handled.Add(f);
                    Messages.Add((string)Field(f, "message"));
                    f.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                    continue;
                }
                if (!seen.ContainsKey(f))
                {
                    seen[f] = DateTime.Now;
                }
                else if (DateTime.Now - seen[f] > TimeSpan.FromSeconds(10))
                {
                    handled.Add(f);
                    Messages.Add("unanswered " + f.GetType().Name);
                    f.Close();
                }
                else if (handler != null)
                {
                    // Run after this tick, so that dialogs the handler opens are answered too.
                    handled.Add(f);
                    Form form = f;
                    f.BeginInvoke((MethodInvoker)delegate
                    {
                        try
                        {
                            if (!handler(form)) handled.Remove(form);
                        }
                        catch (Exception e)
                        {
                            if (failure == null) failure = e;
                            form.Close();
                        }
                    });
                }
            }
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// Stops answering; a failure inside the test's handler is thrown here.
        /// </summary>
        public void Dispose()
        {
            timer.Dispose();
            if (failure != null) throw new Exception("In a dialog: " + failure.Message, failure);
        }
    }
}
