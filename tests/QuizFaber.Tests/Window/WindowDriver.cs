using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace QuizFaber.Tests.Window
{
    // the main window as the program starts it (MainForm_Load), without the splash and the tips of the day
    // (QuizFaber.ini beside the program says so); its menu items by name. Under the test host the command line holds
    // the host's arguments ("--port ..."): MainForm_Load takes the first for a quiz to open, the load fails (its message
    // box closed) and the window shows the start page
    internal static class WindowDriver
    {
        public static MainForm Start(out List<string> messages)
        {
            string dir = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
            File.WriteAllText(Path.Combine(dir, "QuizFaber.ini"), "{\"HideIntroBmp\":true,\"ShowTipsOnStartUp\":false}");
            // File.Delete does nothing when the file is absent, so a first run passes too
            File.Delete(Path.Combine(dir, "recents.ini"));
            MainForm form = new MainForm();
            messages = Show(form);
            return form;
        }

        // shows the window and waits for the (failed) load of the command line's quiz; the message boxes' texts
        public static List<string> Show(MainForm form)
        {
            // the field is read before Show, since the load starts in MainForm_Load when the
            // window is first shown
            BackgroundWorker loader = (BackgroundWorker)typeof(MainForm).GetField("backgroundLoader", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return Dialogs.DialogDriver.WithMessageBoxes(() =>
            {
                form.Show();
                // DoEvents keeps this thread pumping messages, so the load's completion and its
                // message box are handled here
                while (loader.IsBusy)
                    Application.DoEvents();
            });
        }

        public static ToolStripItem Item(Form form, string name)
        {
            // Single throws when no item, or more than one, has the name
            return Items(form.Controls.Cast<Control>()).Single(i => i.Name == name);
        }

        private static IEnumerable<ToolStripItem> Items(IEnumerable<Control> controls)
        {
            foreach (Control control in controls)
            {
                // tool strips may sit inside containers, so child controls are searched too
                IEnumerable<ToolStripItem> items = control is ToolStrip ? All(((ToolStrip)control).Items) : Enumerable.Empty<ToolStripItem>();
                foreach (ToolStripItem item in items.Concat(Items(control.Controls.Cast<Control>())))
                    yield return item;
            }
        }

        private static IEnumerable<ToolStripItem> All(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                if (item is ToolStripDropDownItem)
                    foreach (ToolStripItem child in All(((ToolStripDropDownItem)item).DropDownItems))
                        yield return child;
            }
        }
    }
}
