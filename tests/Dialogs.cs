using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DvmCvsViewer.Tests
{
    /// <summary>
    /// Answers the modal dialogs that a job opens, as a user would: each answer in turn takes the
    /// next dialog of its type once it is shown; every message box is read into Messages and
    /// closed.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();

        private readonly Queue<KeyValuePair<Type, Action<Form>>> answers = new Queue<KeyValuePair<Type, Action<Form>>>();
        private readonly Timer timer = new Timer();
        private bool answering;

        public Dialogs()
        {
            this.timer.Interval = 50;
            this.timer.Tick += this.answer;
            this.timer.Start();
        }

        public Dialogs Then<T>( Action<T> act ) where T : Form
        {
            this.answers.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), form => act((T)form)));
            return this;
        }

        public bool Done
        {
            get { return this.answers.Count == 0 && !this.answering; }
        }

        private void answer( object sender, EventArgs e )
        {
            foreach ( Form form in Application.OpenForms.Cast<Form>().ToArray() )
            {
                if ( !form.Visible )
                    continue;
                if ( form.GetType().Name == "MessageBoxForm" )
                {
                    // Mono's message box keeps its text in this field.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    this.Messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    form.Close();
                }
                else if ( !this.answering && this.answers.Count > 0 && this.answers.Peek().Key == form.GetType() )
                {
                    // Answered outside this tick, so that a message box the answer opens is
                    // closed by a later tick.
                    Action<Form> act = this.answers.Dequeue().Value;
                    this.answering = true;
                    form.BeginInvoke(new MethodInvoker(() => { act(form); this.answering = false; }));
                }
            }
        }

        public void Dispose()
        {
            this.timer.Dispose();
        }
    }
}
