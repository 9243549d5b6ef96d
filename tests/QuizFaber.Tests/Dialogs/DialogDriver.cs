using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace QuizFaber.Tests.Dialogs
{
    // drives a dialog: its controls by name, and the message boxes (Mono's MessageBoxForm) it shows; the dialog tests run
    // one at a time in the collection "QuizFiles", so that no test reads the message boxes of another
    internal static class DialogDriver
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches nested containers too; Single throws when the name matches no control or
            // more than one.
            return (T)parent.Controls.Find(name, true).Single();
        }

        // runs the action; every message box it shows is closed at once (answer: Cancel/No) and its text returned
        public static List<string> WithMessageBoxes(Action action)
        {
            // Filled from the timer's ticks, which run on the UI thread inside the message box's
            // modal loop.
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies the open forms first, since closing one changes
                    // Application.OpenForms while it is being read.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.Close();
                    }
                };
                timer.Start();
                // The timer is disposed once the action returns, so a box shown later is not
                // answered.
                action();
            }
            return texts;
        }
    }
}
