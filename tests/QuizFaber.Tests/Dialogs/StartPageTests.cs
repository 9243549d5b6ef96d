using System.Windows.Forms;
using QuizFaber.Controls;
using QuizFaber.Utils;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;

namespace QuizFaber.Tests.Dialogs
{
    // The start page: the recent files as MainForm_Load hands them, Init(recentFiles), and ShowRecentFilesList
    [Collection("QuizFiles")]
    public class StartPageTests
    {
        // a window hosting the page, shown (a button clicks only on a shown form), with three recent quizzes
        private static Form Host(out FrmScenario page, out RecentFiles recentFiles)
        {
            recentFiles = new RecentFiles();     // not loaded: recents.ini beside the program stays untouched
            // Each update puts the name on top, so the list ends as a, b, c and btnRecent1 shows
            // b.
            foreach (string name in new[] { "/quiz/c.xqz", "/quiz/b.xqz", "/quiz/a.xqz" })
            {
                recentFiles.UpdateRecentFiles(name);
            }
            Form host = new Form();
            page = new FrmScenario { Dock = DockStyle.Fill };
            host.Controls.Add(page);
            page.Init(recentFiles);
            host.Show();
            // Init alone shows nothing; ShowRecentFiles builds the buttons from the list.
            page.ShowRecentFiles();
            return host;
        }

        [Fact]
        public void ChoosingARecentFileRaisesSelectedLoadWithThatFile()
        {
            using Form host = Host(out FrmScenario page, out RecentFiles recentFiles);
            string loaded = null;
            page.SelectedLoad += (sender, fileName) => loaded = fileName;

            Find<Button>(page, "btnRecent1").PerformClick();

            Assert.Equal("/quiz/b.xqz", loaded);
            // on top of the recent files, so that a failed load takes it away (RemoveLastFromRecentFiles)
            Assert.Equal("/quiz/b.xqz", recentFiles.At(0));
        }

        [Fact]
        public void RemoveLastFromRecentFilesThenShowRecentFilesUpdatesTheList()
        {
            using Form host = Host(out FrmScenario page, out RecentFiles recentFiles);

            // Takes away the most recently added name, a, leaving b on top and two buttons after
            // the next ShowRecentFiles.
            page.RemoveLastFromRecentFiles();
            page.ShowRecentFiles();

            Assert.Equal(2, Find<FlowLayoutPanel>(page, "flpRecentFiles").Controls.Count);
            Assert.StartsWith("b.xqz", Find<Button>(page, "btnRecent0").Text);
        }
    }
}
