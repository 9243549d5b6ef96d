/*
 * Tests media objects and custom question types through their dialogs, then follows each result
 * into a saved quiz file, the editor's text or a generated page. MediaObjectDlg fills the
 * QmakeMultimedia it was given and checks its name against the list passed in, but does not add it
 * to that list. MediaListDlg edits its list in place and reports MediaSelected and MediaDeleted.
 * CustomQstListDlg opens CustomQstDlg modally for a new type, and WhenShown fills that dialog from
 * a timer. Each test instance has its own temporary folder, deleted in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Khendys.Controls;
using QuizFaber.GUI;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;

namespace QuizFaber.Tests.Dialogs
{
    // Media objects of a question and custom question types, through the dialogs as the main window calls them
    [Collection("QuizFiles")] // the quizzes share the temporary folder of the embedded files
    public class MediaAndCustomDialogsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qf_media_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// One settings object serves the scenarios and dialogs of a test.
        /// </summary>
        private readonly QmakeSettings settings = new QmakeSettings();

        public MediaAndCustomDialogsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // fills the dialog T as soon as the action shows it (modal), e.g. to press its OK button
        private static void WhenShown<T>(Action<T> fill, Action action) where T : Form
        {
            // A modal dialog blocks the action, but the timer still ticks in that dialog's message
            // loop. This lets fill act on the form while it is open.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only a visible form counts, so a T that is open but hidden is skipped.
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (form != null)
                    {
                        // The timer is stopped before fill, so a later tick cannot fill the same
                        // form a second time.
                        timer.Stop();
                        fill(form);
                    }
                };
                timer.Start();
                action();
            }
        }

        [Fact]
        public void MediaObjectMadeInTheDialogIsSavedEmbeddedInTheQuizFile()
        {
            QmakeScenario scenario = new QmakeScenario(settings);
            Question question = scenario.NewQuestion(QuestionType.QMAKE_MULTIANS, true);
            question.Text = "Voici la carte [[CARTE]]";
            string image = Path.Combine(dir, "carte.png");
            // Four bytes are enough: the test only checks that they come back unchanged from the
            // embedded copy.
            File.WriteAllBytes(image, new byte[] { 1, 2, 3, 4 });

            // btnQstImage_Click: a new media object, added to the question on OK
            QmakeMultimedia media = new QmakeMultimedia();
            MediaObjectDlg dlg = new MediaObjectDlg();
            dlg.Init(media, settings, question.MediaObjects, true);
            dlg.Show(); // a button clicks only on a shown form
            Find<TextBox>(dlg, "tbName").Text = "carte";
            Find<TextBox>(dlg, "tbFile").Text = image;
            Find<CheckBox>(dlg, "cbEmbedded").Checked = true;
            Find<NumericUpDown>(dlg, "nudWidth").Value = 120;
            Find<ComboBox>(dlg, "cbAlign").Text = "LEFT";
            Find<Button>(dlg, "btnOK").PerformClick();
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            // The dialog fills media but never adds it, since the reopened file holds a single
            // object. The caller adds it after OK.
            question.MediaObjects.Add(media);

            string file = Path.Combine(dir, "quiz.xqz");
            Assert.True(scenario.SaveAs(file, false), scenario.ErrorMessage);
            // Deleting the source image before reopening proves the bytes come from inside the
            // quiz file.
            File.Delete(image);
            QmakeMultimedia opened = QuizFileTests.Open(file).Questions[1].MediaObjects.Single();
            Assert.Equal("carte", opened.Name);
            Assert.Equal(120, opened.Tags.Width);
            Assert.Equal("LEFT", opened.Tags.Align);
            // opened.FileName points at the copy extracted when the file was opened.
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(opened.FileName));

            // closing the quiz leaves the user's own file of an embedded object, here in the folder above the program's temp folder
            media.FileName = Path.Combine(Path.GetTempPath(), "carte_" + Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllBytes(media.FileName, new byte[] { 1, 2, 3, 4 });
            scenario.Close();
            Assert.True(File.Exists(media.FileName));
            File.Delete(media.FileName);
        }

        [Fact]
        public void MediaObjectWithoutFileOrWithANameAlreadyUsedIsRefused()
        {
            // The existing name is lowercase, so the clash with "PHOTO" shows that names are
            // compared without regard to case.
            List<QmakeMultimedia> list = new List<QmakeMultimedia> { new QmakeMultimedia { Name = "photo", FileName = "a.png" } };
            QmakeMultimedia media = new QmakeMultimedia();
            MediaObjectDlg dlg = new MediaObjectDlg();
            dlg.Init(media, settings, list, true);
            dlg.Show();
            Find<TextBox>(dlg, "tbName").Text = "PHOTO";
            // The first click has a name but no file and is refused as missing a name or file. The
            // second, with a file, runs into the duplicate name.
            List<string> messages = WithMessageBoxes(() => Find<Button>(dlg, "btnOK").PerformClick());
            Find<TextBox>(dlg, "tbFile").Text = "b.png";
            messages.AddRange(WithMessageBoxes(() => Find<Button>(dlg, "btnOK").PerformClick()));

            Assert.Equal(new[] { DLG.ResourceManager.GetString("DLG_OBJECT_MISSING_NAME_OR_FILE"),
                string.Format(DLG.ResourceManager.GetString("DLG_OBJECT_ALREADY_EXIST"), "PHOTO") }, messages);
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
            // Neither refusal writes the name into media.
            Assert.Equal("", media.Name);
        }

        [Fact]
        public void MediaListDeletesAnObjectAndChoosesAnotherToInsert()
        {
            List<QmakeMultimedia> list = new[] { "photo", "son", "video" }.Select(n => new QmakeMultimedia { Name = n }).ToList();
            MediaListDlg dlg = new MediaListDlg();
            dlg.Init(list, settings);
            dlg.Show();
            ListView view = Find<ListView>(dlg, "lvMedia");
            // Item 1 is "son". After it is deleted, item 1 is "video", which Insert returns as
            // MediaSelected with DialogResult OK.
            view.Items[1].Selected = true;
            Find<Button>(dlg, "btnDelete").PerformClick();
            view.Items[1].Selected = true;
            Find<Button>(dlg, "btnInsert").PerformClick();

            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal("video", dlg.MediaSelected.Name);
            Assert.Equal(new[] { "son" }, dlg.MediaDeleted.Select(m => m.Name));
            // Deletion removes the object from the list passed to Init, and MediaDeleted also
            // keeps it.
            Assert.Equal(new[] { "photo", "video" }, list.Select(m => m.Name));

            // GUI_ShowMediaList: every tag of the deleted object leaves the text box, two in a row as well
            ExRichTextBox text = new ExRichTextBox { Text = "Ecoutez [[son]][[son]] puis [[photo]]" };
            // Removing by name strips every [[son]] tag, including two in a row. The spaces around
            // them stay, which gives the double space after "Ecoutez".
            new QmakeMediaManager(new QmakeMultimediaCollection(list)).RemoveMultimedia(text, dlg.MediaDeleted.Single().Name);
            Assert.Equal("Ecoutez  puis [[photo]]", text.Text);
        }

        [Fact]
        public void CustomTypeMadeInTheListDialogReachesTheGeneratedPage()
        {
            QmakeScenario scenario = new QmakeScenario(settings);
            scenario.NewLayout();
            scenario.Title = "Quiz personnalise";
            // A question already uses "Ancien", so the dialog must refuse to delete that type.
            scenario.CustomQst.AddCustomQuestion(new CustomQuestionType { Name = "Ancien" });
            ((CustomAnswer)scenario.NewQuestion(QuestionType.QMAKE_CUSTOMQST, false).Answer).Name = "Ancien";

            // GUI_ShowCustomTypeList: the type used by a question is not deleted; a new one is made with CustomQstDlg
            CustomQstListDlg dlg = new CustomQstListDlg();
            // The scenario is passed so the dialog can find which types its questions use.
            dlg.Init(scenario.CustomQst.Items, settings, scenario);
            dlg.Show();
            Find<ListView>(dlg, "lvTypes").Items[0].Selected = true;
            List<string> messages = WithMessageBoxes(() => Find<Button>(dlg, "btnDelete").PerformClick());
            Assert.Equal(new[] { DLG.ResourceManager.GetString("DLG_CUSTOM_TYPE_EXIST_IN_QUESTIONS") }, messages);
            // The New click blocks while CustomQstDlg is open, so WhenShown arms its timer before
            // the click.
            WhenShown<CustomQstDlg>(custom =>
            {
                Find<TextBox>(custom, "tbName").Text = "Curseur";
                Find<TextBox>(custom, "tbBodyHTML").Text = "<div class='curseur'>Glissez</div>";
                Find<Button>(custom, "btnOK").PerformClick();
            }, () => Find<Button>(dlg, "btnNew").PerformClick());
            // The list dialog's OK leaves both types, the kept "Ancien" and the new "Curseur", in
            // the scenario.
            Find<Button>(dlg, "btnOK").PerformClick();
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal(new[] { "Ancien", "Curseur" }, scenario.CustomQst.Items.Select(t => t.Name));

            Question question = scenario.NewQuestion(QuestionType.QMAKE_CUSTOMQST, false);
            question.Text = "Placez le curseur";
            ((CustomAnswer)question.Answer).Name = "Curseur";
            Assert.True(new QuizParamsManager(scenario.QuizParams).LoadLanguages(out string langErr), langErr);
            // The generated pages go to a subfolder "out", which the generator creates.
            scenario.QuizParams.QuizDir = Path.Combine(dir, "out");
            scenario.QuizParams.QuizFileName = "curseur";
            QmakeQuizGenerator generator = new QmakeQuizGenerator(scenario, settings);
            Assert.True(generator.CreateQuiz(), generator.ErrorMessage);
            // The type's body HTML must appear verbatim in one of the pages listed in
            // QuizNamesList.
            Assert.Contains(scenario.QuizParams.QuizNamesList, f => File.ReadAllText(f).Contains("<div class='curseur'>Glissez</div>"));
        }
    }
}
