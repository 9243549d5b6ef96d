/*
 * Binds the question-and-answer editor controls to the scenario model. The current question is
 * scenario.Questions[scenario.Num], and the answer item on screen is that question's Answer.Curr.
 * The number spinners first write the on-screen text back into the model (StoreQuestion,
 * StoreAnswer) and then redraw with ShowQuestion or ShowAnswer. When a spinner goes past the end,
 * they first grow the question list or the answer list. The combo-box handlers change the question
 * type or subtype on the model and refresh the panels and tree icons, while the property, image
 * and media buttons open dialogs and set scenario.HasChanges when the user confirms.
 */
using Khendys.Controls;
using QuizFaber.Common.Utils;
using QuizFaber.Controls;
using QuizFaber.GUI;
using QuizFaber.GUI.LocalProperty;
using QuizFaber.Model;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Quiz;
using QuizFaber.Model.Questions;
using QuizFaber.Utils.Help;
using System;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using QuizFaber.Utils;

namespace QuizFaber
{
    public partial class MainForm : Form
    {
        #region Call by Form
        /// <summary>
        /// Turns a rich text box back into plain-looking text: it keeps only the characters, then
        /// applies the layout font with black on white to both the control defaults and the whole
        /// selection, so existing and newly typed text look the same.
        /// </summary>
        private void ChangeTextBoxFormatToText(ExRichTextBox textBox, QmakeStrFormat layoutFormat)
        {
            // Copying Text out and assigning it back after Clear drops every formatting run and
            // embedded object, so only the bare characters remain.
            string content = textBox.Text;
            textBox.Clear();
            textBox.Text = content;
            textBox.ResetBackColor();
            textBox.ResetForeColor();
            textBox.Font = layoutFormat.GetWindowsFont();
            textBox.BackColor = Color.White;
            textBox.ForeColor = Color.Black;
            // The selection properties are what recolour text already in the box, so everything is
            // selected first; DeselectAll afterwards leaves nothing highlighted.
            textBox.SelectAll();
            textBox.SelectionFont = layoutFormat.GetWindowsFont();
            textBox.SelectionColor = Color.Black;
            textBox.SelectionBackColor = Color.White;
            textBox.DeselectAll();
        }

        /// <summary>
        /// For plain text the toolbar is only hidden and Init is skipped, so it stays bound to
        /// whatever box and format it last received; any other format re-initialises it on this box
        /// before showing it.
        /// </summary>
        private void ShowTextToolbar(ExRichTextBox textBox, QmakeTextFormat format, CtrlTextFormat control)
        {
            if (format == QmakeTextFormat.QMAKE_TXT_TEXT)
            {
                control.Hide();
                return;
            }
            else
            {
                control.Init(textBox, format);
                control.Show();
            }
        }

        /// <summary>
        /// A null question stands for an empty slot: the toolbar is hidden and the excluded marker
        /// cleared, so no state from the previously shown question stays visible.
        /// </summary>
        private void ShowQuestionHeader(Question qst)
        {
            if (qst != null)
            {
                bool bDisplay = qst.Include;
                // pbExcluded is visible exactly when the question is not included.
                pbExcluded.Visible = !bDisplay;
                ShowTextToolbar(tbQuestion, qst.TextFormat, ctrlTextFormatQst);
                ctrlTextFormatQst.UpdateToolbar();
            }
            else
            {
                ctrlTextFormatQst.Hide();
                pbExcluded.Visible = false;
            }
        }
        #endregion
        #region Init Form Controls
        /// <summary>
        /// Each of the four header controls gets its own ToolTip, with its text looked up by key in
        /// resourceManager.
        /// </summary>
        private void SetQuestTooltip()
        {
            ToolTip tp1 = new ToolTip();
            ToolTip tp2 = new ToolTip();
            ToolTip tp3 = new ToolTip();
            ToolTip tp4 = new ToolTip();

            tp1.SetToolTip(pbExcluded, resourceManager.GetString("Tooltip_pbExcluded"));
            tp2.SetToolTip(btnQstImage, resourceManager.GetString("Tooltip_btnQstImage"));
            tp3.SetToolTip(btnQstMedia, resourceManager.GetString("Tooltip_btnQstMedia"));
            tp4.SetToolTip(btnQuestProperty, resourceManager.GetString("Tooltip_btnQuestProperty"));
        }

        #endregion
        #region Show and Store Questions
        /// <summary>
        /// Moving to a question always shows its first answer item (index 1), not the item that was
        /// current when the question was last left.
        /// </summary>
        private void ShowCurrentQuestion()
        {
            ShowQuestion(scenario.Num, 1);
        }

        /// <summary>
        /// Fills the editor either from the question in slot numOfQuest or, for an empty slot, from
        /// the default type in settings. The order is text, header, answer panel layout, answer
        /// content, then the combo selections. Changing a combo's SelectedIndex here raises its
        /// SelectedIndexChanged handler whenever the index actually changes, and those handlers
        /// write back into the model.
        /// </summary>
        private void ShowQuestion(int numOfQuest, int numOfAns)
        {
            Question question = scenario.Questions[numOfQuest];
            if (question != null)
            {
                QmakeTextFormat tf = question.TextFormat;
                SetTextBox(tbQuestion, question.Text, tf, scenario.Layout.QstFormat);
                ShowQuestionHeader(question);
                ShowAnswerPanel(question.Type, question.Answer.GetAnsType(), question.SingleRightAnswer);
                ShowAnswer(question, question.Type, numOfAns);
                SelectTypeOfQuestion(question.Type, question.SingleRightAnswer);
                SelectTypeOfAnswer(question);
            }
            else
            {
                // Empty slot: plain text format, answer type 0 and the default single-answer flag;
                // SelectTypeOfAnswer is skipped because it reads the question's own Answer.
                SetTextBox(tbQuestion, "", QmakeTextFormat.QMAKE_TXT_TEXT, scenario.Layout.QstFormat);
                ShowQuestionHeader(null);
                ShowAnswerPanel(settings.DefaultTypeOfQuest, 0, settings.DefSingleAns);
                ShowAnswer(null, settings.DefaultTypeOfQuest, 1);
                SelectTypeOfQuestion(settings.DefaultTypeOfQuest, settings.DefSingleAns);
            }
            currTextBox = null;
        }

        /// <summary>
        /// Combo index mapping: multiple choice uses two entries, 0 for a single right answer and 1
        /// for several, then 2 boolean, 3 open, 4 fill-gap, 5 matching, 6 custom.
        /// cbTypeOfQuestion_SelectedIndexChanged and btnHelpTypeOfQuestion_Click rely on the same
        /// numbering.
        /// </summary>
        private void SelectTypeOfQuestion(QuestionType type, bool isSingleAns)
        {
            switch (type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    if (isSingleAns)
                    {
                        cbTypeOfQuestion.SelectedIndex = 0;
                    }
                    else
                    {
                        cbTypeOfQuestion.SelectedIndex = 1;
                    }
                    break;
                case QuestionType.QMAKE_BOOLEAN:
                    cbTypeOfQuestion.SelectedIndex = 2;
                    break;
                case QuestionType.QMAKE_OPENANS:
                    cbTypeOfQuestion.SelectedIndex = 3;
                    break;
                case QuestionType.QMAKE_FILLGAP:
                    cbTypeOfQuestion.SelectedIndex = 4;
                    break;
                case QuestionType.QMAKE_MATCHING:
                    cbTypeOfQuestion.SelectedIndex = 5;
                    break;
                case QuestionType.QMAKE_CUSTOMQST:
                    cbTypeOfQuestion.SelectedIndex = 6;
                    break;
                default:
                    // An unhandled type is only logged, and the combo keeps its previous
                    // selection.
                    LOGS.WriteError("Tipo di domanda non gestito : " + type.ToString());
                    break;
            }
        }

        private void cbTypeOfQuestion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tooltip array is indexed by the same combo numbering as SelectTypeOfQuestion.
            typeOfQuestToolTip.SetToolTip(cbTypeOfQuestion, typeOfQuestToolTipText[cbTypeOfQuestion.SelectedIndex]);

            Question question = scenario.Questions[scenario.Num];
            if (question != null)
            {
                // This runs before Type is overwritten, so the answer on screen is saved while the
                // question still has its old type.
                StoreCurrentAnswer(question); // the shown answer, shown again below
                QuestionType oldType = question.Type;
                // Indexes 0 and 1 both map back to multiple choice; the single-answer flag set
                // below is what tells them apart.
                question.Type = Question.GetTypeOfQuestion(cbTypeOfQuestion.SelectedIndex);
                if (cbTypeOfQuestion.SelectedIndex == 0)
                {
                    // A single right answer forces the choice subtype RW, the one for which
                    // cbSubType_SelectedIndexChanged shows cbRightAns; the cast relies on the
                    // question already being multiple choice at this point.
                    question.SingleRightAnswer = true;
                    ((ChoiceAnswer)question.Answer).Type = ChoiceAnswerType.QMAKE_ANS_TYPE_RW;
                }
                else if (cbTypeOfQuestion.SelectedIndex == 1)
                {
                    question.SingleRightAnswer = false;
                }
                // Se cambia il tipo della domanda devo aggiornare la grafica
                //
                if (oldType != question.Type ||
                    question.Type == QuestionType.QMAKE_MULTIANS) // Force refresh Panel Answer, in caso di cambio: SINGLE <-> MULTIPLE
                {
                    // Switching between single and multiple answer leaves Type unchanged, so
                    // multiple choice always forces the redraw; passing Curr keeps the same answer
                    // item on screen.
                    ShowAnswerPanel(question.Type, question.Answer.GetAnsType(), question.SingleRightAnswer);
                    ShowAnswer(question, question.Type, question.Answer.Curr); // with 1 the answer spinner stored answer 1 into the current one
                }

                // INIT TREE Question
                //
                if (question.Include )
                {
                    // Only included questions get their type icon refreshed here, using the
                    // current number of answer items.
                    SetQuestionTypeTreeNodeIcon(question, question.Answer.Num());
                }
                scenario.HasChanges = true;
            }
        }

        /// <summary>
        /// For RTF question text the picture is embedded straight into tbQuestion. For other
        /// formats a new media object is built through MediaObjectDlg, added to the question's
        /// media list, and its name is inserted into the text. In the RTF path HasChanges is set
        /// even when InsertImage reports the picture as too big.
        /// </summary>
        private void btnQstImage_Click(object sender, EventArgs e)
        {
            Question question = scenario.Questions[scenario.Num];
            if (question != null)
            {
                if (question.TextFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                {
                    Image image = DLG.SelectImage();
                    if (image != null)
                    {
                        if (!tbQuestion.InsertImage(image))
                        {
                            DLG.ShowError(resourceManager.GetString("ERR_IMAGE_TOO_BIG"));
                        }
                        scenario.HasChanges = true;
                    }
                }
                else
                {
                    QmakeMultimedia media = new QmakeMultimedia();
                    MediaObjectDlg showForm = new MediaObjectDlg();
                    showForm.Init(media, settings, question.MediaObjects, true);
                    if (showForm.ShowDialog() == DialogResult.OK)
                    {
                        question.MediaObjects.Add(media);
                        QmakeMediaManager.InsertMultimediaIntoTextBox(tbQuestion, media.Name, Font);
                        scenario.HasChanges = true;
                    }
                }
            }
        }
        private void btnQstMedia_Click(object sender, EventArgs e)
        {
            // Mostrare lista di MIDIA.
            //
            Question question = scenario.Questions[scenario.Num];
            if (question != null)
            {
                // A new QmakeMediaManager is built around the question's own manager; the last
                // argument is null because no answer is involved, unlike btnAnsMedia_Click.
                GUI_ShowMediaList(question.MediaObjects, new QmakeMediaManager(question.MediaManager), tbQuestion, null);
            }
        }

        private void btnQuestProperty_Click(object sender, EventArgs e)
        {
            Question question = scenario.Questions[scenario.Num];
            if (question != null)
            {
                ShowQuestionProperty(question);
            }
            else
            {
                LOGS.WriteError("Quest null!");
            }
        }

        /// <summary>
        /// The two branches differ only in the first constructor argument, which is true for
        /// multiple-choice and boolean questions. After OK, the text box is converted only when the
        /// text format changed, and the category tree is rebuilt only when the category name
        /// changed. The include marker and tree icon are always refreshed.
        /// </summary>
        private void ShowQuestionProperty(Question qst)
        {
            if (qst.Type == QuestionType.QMAKE_MULTIANS || qst.Type == QuestionType.QMAKE_BOOLEAN)
            {
                QuestPropertyDlg showform = new QuestPropertyDlg(true, scenario.Options.Questions.QuestSlide);
                // The old format and category are captured before the dialog opens, so changes
                // made through the dialog can be detected once it closes.
                QmakeTextFormat oldFormat = qst.TextFormat;
                string oldCatName = qst.CategoryName;
                showform.Init(qst, scenario.Layout, scenario.Categories);
                if (showform.ShowDialog() == DialogResult.OK)
                {
                    if (oldFormat != qst.TextFormat)
                    {
                        ChangeTextFormat(oldFormat, qst.TextFormat, tbQuestion, ctrlTextFormatQst, scenario.Layout.QstFormat);
                    }
                    if (oldCatName != qst.CategoryName)
                    {
                        InitCategoriesTree();
                    }
                    ShowIncludeQuestion(scenario.Num, qst.Include);
                    scenario.HasChanges = true;
                }
            }
            else
            {
                QuestPropertyDlg showform = new QuestPropertyDlg(false, scenario.Options.Questions.QuestSlide);
                QmakeTextFormat oldFormat = qst.TextFormat;
                string oldCatName = qst.CategoryName;
                showform.Init(qst, scenario.Layout, scenario.Categories);
                if (showform.ShowDialog() == DialogResult.OK)
                {
                    if (oldFormat != qst.TextFormat)
                    {
                        ChangeTextFormat(oldFormat, qst.TextFormat, tbQuestion, ctrlTextFormatQst, scenario.Layout.QstFormat);
                    }
                    if (oldCatName != qst.CategoryName)
                    {
                        InitCategoriesTree();
                    }
                    ShowIncludeQuestion(scenario.Num, qst.Include);
                    scenario.HasChanges = true;
                }
            }
        }

        /// <summary>
        /// Keeps pbExcluded and the tree icon of question numQst in step with the include flag.
        /// </summary>
        private void ShowIncludeQuestion( int numQst, bool include)
        {
            if (include)
            {
                pbExcluded.Hide();
            }
            else
            {
                pbExcluded.Show();
            }
            SetQuestionNodeIcon(numQst);
        }

        private void nudQuestionNum_ValueChanged(object sender, EventArgs e)
        {
            if (scenario == null)
            {
                // Returns early while there is no scenario; the handler can fire before one is
                // loaded.
                return; // Possibilita' crash quando premo restore.
            }
            int saveNum = scenario.Num;
            // The question being left is stored under its old number before Num changes; storing
            // afterwards would write the text box into the newly selected slot.
            StoreQuestion(saveNum);
            // The spinner's decimal value is truncated to short to become the new question number.
            scenario.Num = (short)nudQuestionNum.Value;
            ShowCurrentQuestion();

            // Past the end, questions are appended until the count reaches the spinner value. For
            // example, with 5 questions and the spinner moved to 7, numberOfNewQuestion is 2 and
            // two default questions are created. The first ShowCurrentQuestion above then showed
            // an empty slot with defaults, and the loop redraws after each addition.
            if (scenario.Num > scenario.NumOfQuestions) // Crea nuove domande ogni tot frecce che schiaccio.
            {
                // BeginUpdate and EndUpdate batch the repaints of both trees while several nodes
                // are added.
                tvQuestionsTree.BeginUpdate();
                tvCategoriesTree.BeginUpdate();
                // The number of missing questions is computed once before the loop, so the loop
                // count does not shift as NumOfQuestions grows.
                int numberOfNewQuestion = scenario.Num - scenario.NumOfQuestions;
                for (int i = 0; i < numberOfNewQuestion; i++)
                {
                    Question newQst = scenario.NewQuestion(settings.DefaultTypeOfQuest, settings.DefSingleAns);
                    // Each new question starts with one answer item.
                    newQst.NewAnswerItem();
                    AddNewQuestionToTree(newQst, false);
                    ShowCurrentQuestion();
                }
                lbNumOfQst.Text = scenario.NumOfQuestions.ToString();
                tvCategoriesTree.EndUpdate();
                tvQuestionsTree.EndUpdate();
            }
            else
            {
                SetFocusToQuestionTree();
            }
        }
        

        /// <summary>
        /// Also saves the quiz title from tbTitle, which StoreQuestion does not touch.
        /// </summary>
        private void StoreCurrentQuestion()
        {
            scenario.Title = tbTitle.Text;
            StoreQuestion(scenario.Num);
        }

        /// <summary>
        /// Reads the text back in the question's own text format and then stores the shown answer.
        /// HasChanges is set whenever the slot holds a question, whether or not anything was
        /// edited.
        /// </summary>
        private void StoreQuestion(int qstNum)
        {
            Question question = scenario.Questions[qstNum];
            if (question != null)
            {
                question.Text = GetTextBox(tbQuestion, question.TextFormat);
                scenario.HasChanges = true;
                StoreCurrentAnswer(question);
            }
        }

        private void tbQuestion_DoubleClick(object sender, EventArgs e)
        {
            // The true argument selects the question-side media; nothing happens unless a media
            // item is found in tbQuestion.
            QmakeMultimedia media = GetCurrentMultimedia(tbQuestion, true);
            if (media != null)
            {

                MediaObjectDlg dlg = new MediaObjectDlg();
                // The dialog result is ignored and HasChanges is not set.
                dlg.Init(media, settings, GetCurrentMultimediaList(true), false);
                dlg.ShowDialog();
            }
        }

        private void btnHelpTypeOfQuestion_Click(object sender, EventArgs e)
        {
            // Index 6 is the custom type in the combo numbering used by SelectTypeOfQuestion.
            if (cbTypeOfQuestion.SelectedIndex != 6) // CUSTOM
            {
                QmakeHelp.OpenHelp(QmakeHelp.TopicId.IDH_TYPE_OF_QUEST);
            }
            else
            {
                QmakeHelp.OpenHelp(QmakeHelp.TopicId.IDH_CUSTOM_INTRO);
            }
        }

        /// <summary>
        /// Only acts on custom questions. If the answer's Name matches no type in
        /// scenario.CustomQst, the list of custom types is shown instead of the property dialog.
        /// </summary>
        private void btnCustomProperty_Click(object sender, EventArgs e)
        {
            Question question = scenario.Questions[scenario.Num];
            if (question != null && question.Type == QuestionType.QMAKE_CUSTOMQST)
            {
                CustomAnswer answer = (CustomAnswer)question.Answer;
                CustomQuestionType currCstQst = scenario.CustomQst.Find(answer.Name);
                if (currCstQst != null)
                {
                    CustomQstDlg dlg = new CustomQstDlg(currCstQst.Name);
                    // The dialog result is not checked here.
                    dlg.Init(currCstQst, settings, false);
                    dlg.ShowDialog();
                }
                else
                {
                    GUI_ShowCustomTypeList();
                }
            }
        }
        #endregion
        #region Type of Answer
        /// <summary>
        /// Uses each answer's subtype enum value directly as the cbSubType index, so the combo
        /// items must follow the enum order. Custom questions are selected by name, or the first
        /// item if they have none. Boolean and open questions are not handled and leave cbSubType
        /// as it was.
        /// </summary>
        private void SelectTypeOfAnswer(Question qst)
        {
            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    ChoiceAnswer choice_ans = (ChoiceAnswer)qst.Answer;
                    cbSubType.SelectedIndex = (int)choice_ans.Type;
                    break;
                case QuestionType.QMAKE_MATCHING:
                    MatchingAnswer matching_ans = (MatchingAnswer)qst.Answer;
                    cbSubType.SelectedIndex = (int)matching_ans.Type;
                    break;
                case QuestionType.QMAKE_FILLGAP:
                    FillGapAnswer fillgap_ans = (FillGapAnswer)qst.Answer;
                    cbSubType.SelectedIndex = (int)fillgap_ans.Type;
                    break;
                case QuestionType.QMAKE_CUSTOMQST:
                    CustomAnswer custom_ans = (CustomAnswer)qst.Answer;
                    if (string.IsNullOrEmpty((custom_ans.Name)))
                    {
                        if (cbSubType.Items.Count > 0)
                        {
                            // The Count check avoids setting index 0 on an empty list, which
                            // WinForms rejects.
                            cbSubType.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        cbSubType.SelectedItem = custom_ans.Name;
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the selected subtype back into the current answer. It also runs when
        /// SelectTypeOfAnswer sets the combo from code, and it sets HasChanges in every case where
        /// a question exists.
        /// </summary>
        private void cbSubType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Question question = scenario.Questions[scenario.Num];
            if (question != null)
            {
                SetSubTypeOfQuestionTooltips(question.Type, cbSubType.SelectedIndex);

                switch (question.Type)
                {
                    case QuestionType.QMAKE_MULTIANS:
                        ChoiceAnswer choice_ans = (ChoiceAnswer)question.Answer;
                        choice_ans.Type = ChoiceAnswer.GetType(cbSubType.SelectedIndex);
                        // cbRightAns, the correct-answer checkbox, is only offered for the RW
                        // choice subtype.
                        if (choice_ans.Type == ChoiceAnswerType.QMAKE_ANS_TYPE_RW)
                        {
                            cbRightAns.Show();
                        }
                        else
                        {
                            cbRightAns.Hide();
                        }
                        break;
                    case QuestionType.QMAKE_FILLGAP:
                        FillGapAnswer fillgap_ans = (FillGapAnswer)question.Answer;
                        fillgap_ans.Type = FillGapAnswer.GetType(cbSubType.SelectedIndex);
                        break;
                    case QuestionType.QMAKE_MATCHING:
                        MatchingAnswer matching_ans = (MatchingAnswer)question.Answer;
                        // The current pair is read before the subtype changes, so
                        // SwitchMatchingAns starts from its existing text format.
                        PairNames pair = matching_ans.GetPairNames(question.Answer.Curr);
                        // Texts are converted only on a real subtype change; reselecting the same
                        // subtype leaves them untouched.
                        if (matching_ans.Type != MatchingAnswer.GetType(cbSubType.SelectedIndex))
                        {
                            matching_ans.Type = MatchingAnswer.GetType(cbSubType.SelectedIndex);
                            QmakeTextFormat newTF = SwitchMatchingAns(matching_ans.Type, pair.TextFormat);
                            matching_ans.ConverTextTo(newTF, scenario.Layout.AnsFormat);
                        }
                        break;
                    case QuestionType.QMAKE_CUSTOMQST:
                        CustomAnswer custom_ans = (CustomAnswer)question.Answer;
                        // Parameters are re-initialised only when the chosen custom type name
                        // differs. They are rebuilt from the type found by that name and redrawn,
                        // so reselecting the same type keeps the values already entered.
                        if (custom_ans.Name != (string)cbSubType.SelectedItem)
                        {
                            custom_ans.Name = (string)cbSubType.SelectedItem;
                            CustomQuestionType currCstQst = scenario.CustomQst.Find(custom_ans.Name);
                            custom_ans.InitParams(currCstQst);
                            ShowCustomParameters(custom_ans);
                        }
                        break;
                }
                scenario.HasChanges = true;
            }
        }
        #endregion
        #region Answer
        private void btnAnsImage_Click(object sender, EventArgs e)
        {
            Question question = scenario.Questions[scenario.Num];
            if (question != null)
            {
                // The choice uses the answer toolbar's current format rather than reading it from
                // the answer item.
                if (ctrlTextFormatAns.TextFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                {
                    Image image = DLG.SelectImage();
                    if (image != null)
                    {
                        // Se si vuole inserire un'immagine in un MATCHING andra' messa in [tbLeft]
                        if (question.Type == QuestionType.QMAKE_MATCHING)
                        {
                            if (!tbLeft.InsertImage(image))
                            {
                                DLG.ShowError(resourceManager.GetString("ERR_IMAGE_TOO_BIG"));
                            }
                        }
                        else
                        {
                            if (!tbAnswer.InsertImage(image))
                            {
                                DLG.ShowError(resourceManager.GetString("ERR_IMAGE_TOO_BIG"));
                            }
                        }
                        scenario.HasChanges = true;
                    }
                }
                else
                {
                    QmakeMultimedia media = new QmakeMultimedia();
                    MediaObjectDlg showform = new MediaObjectDlg();
                    // Media objects go into the answer's list, which is shared by all items of
                    // that answer, not into the current item.
                    showform.Init(media, settings, question.Answer.MediaObjects, true);
                    if (showform.ShowDialog() == DialogResult.OK)
                    {
                        question.Answer.MediaObjects.Add(media);
                        if (question.Type == QuestionType.QMAKE_MATCHING)
                        {
                            QmakeMediaManager.InsertMultimediaIntoTextBox(tbLeft, media.Name, Font);
                        }
                        else
                        {
                            QmakeMediaManager.InsertMultimediaIntoTextBox(tbAnswer, media.Name, Font);
                        }
                        scenario.HasChanges = true;
                    }
                }
            }
        }

        private void btnAnsMedia_Click(object sender, EventArgs e)
        {
            if (scenario.Questions[scenario.Num] == null)
            {
                return;
            }
            Answer answer = scenario.Questions[scenario.Num].Answer;
            ExRichTextBox textBox = answer is MatchingAnswer ? tbLeft : tbAnswer; // as btnAnsImage_Click: the pairs are in tbLeft
            // Unlike the question media list, the answer itself is passed as the last argument.
            GUI_ShowMediaList(answer.MediaObjects, new QmakeMediaManager(answer.MediaManager), textBox, answer);
        }

        private void btnAnsProperty_Click(object sender, EventArgs e)
        {
            Question question = scenario.Questions[scenario.Num];
            if (question == null)
            {
                return;
            }
            Answer answer = question.Answer;
            ShowAnswerProperty(question, answer);
        }

        /// <summary>
        /// Opens the property dialog for the current answer item (Curr) according to the question
        /// type. For multiple choice, the checkbox is updated from Correct and the text box
        /// converted if the format changed. Boolean questions edit the current sentence's format,
        /// and fill-gap edits the format of the whole answer. Matching is handled only for the
        /// MM_TEXT subtype and converts tbLeft. Open and custom questions do nothing.
        /// </summary>
        private void ShowAnswerProperty(Question currQuest, Answer currAns)
        {
            if (currQuest.Type == QuestionType.QMAKE_MULTIANS)
            {
                // The constructor flag is whether the answer's GetAnsType() returns 0.
                AnsPropertyDlg showform = new AnsPropertyDlg(currAns.GetAnsType() == 0);
                ChoiceAnswer choice_ans = (ChoiceAnswer)currAns;
                ChoiceAnswerItem answer = choice_ans.GetAnswer(choice_ans.Curr);
                // Captured before Init, since the dialog edits the item passed to it and the old
                // value is needed for comparison afterwards.
                QmakeTextFormat oldFormat = answer.TextFormat;
                showform.Init(answer, scenario.Layout);
                if (showform.ShowDialog() == DialogResult.OK)
                {
                    cbRightAns.Checked = answer.Correct; // StoreAnswer reads it back
                    if (oldFormat != answer.TextFormat)
                    {
                        ChangeTextFormat(oldFormat, answer.TextFormat, tbAnswer, ctrlTextFormatAns, scenario.Layout.AnsFormat);
                    }
                    scenario.HasChanges = true;
                }
            }
            else if (currQuest.Type == QuestionType.QMAKE_BOOLEAN)
            {
                TextFormatDlg showForm = new TextFormatDlg();
                showForm.Init();
                BooleanAnswer answer = (BooleanAnswer)currAns;
                BooleanItem currBoolean = answer.GetSentence(answer.Curr);
                QmakeTextFormat oldFormat = currBoolean.TextFormat;
                showForm.Format = currBoolean.TextFormat;
                if (showForm.ShowDialog() == DialogResult.OK)
                {
                    currBoolean.TextFormat = showForm.Format;
                    if (oldFormat != currBoolean.TextFormat)
                    {
                        ChangeTextFormat(oldFormat, currBoolean.TextFormat, tbAnswer, ctrlTextFormatAns, scenario.Layout.AnsFormat);
                    }
                    scenario.HasChanges = true;
                }
            }
            else if (currQuest.Type == QuestionType.QMAKE_FILLGAP)
            {
                FillGapAnswer answer = (FillGapAnswer)currAns;
                TextFormatDlg showForm = new TextFormatDlg();
                showForm.Init();
                QmakeTextFormat oldFormat = answer.TextFormat;
                showForm.Format = answer.TextFormat;
                if (showForm.ShowDialog() == DialogResult.OK)
                {
                    answer.TextFormat = showForm.Format;
                    if (oldFormat != answer.TextFormat)
                    {
                        ChangeTextFormat(oldFormat, answer.TextFormat, tbAnswer, ctrlTextFormatAns, scenario.Layout.AnsFormat);
                    }
                    scenario.HasChanges = true;
                }
            }
            else if (currQuest.Type == QuestionType.QMAKE_MATCHING)
            {
                MatchingAnswer answer = (MatchingAnswer)currAns;
                if (answer.Type == MatchingAnswerType.QMAKE_MATCHING_TYPE_MM_TEXT)
                {
                    PairNames pair = answer.GetPairNames(answer.Curr);
                    TextFormatDlg showForm = new TextFormatDlg();
                    showForm.Init();
                    QmakeTextFormat oldFormat = pair.TextFormat;
                    showForm.Format = pair.TextFormat;
                    if (showForm.ShowDialog() == DialogResult.OK)
                    {
                        pair.TextFormat = showForm.Format;
                        if (oldFormat != pair.TextFormat)
                        {
                            ChangeTextFormat(oldFormat, pair.TextFormat, tbLeft, ctrlTextFormatAns, scenario.Layout.AnsFormat);
                        }
                        scenario.HasChanges = true;
                    }
                }
            }
        }
        #endregion
        #region Answer Number
        private void nudAnswerNum_ValueChanged(object sender, EventArgs e)
        {

            if (scenario == null)
            {
                // Same guard as the question spinner: nothing to store or show without a scenario.
                return; // Possibilita' crash quando premo restore.
            }
            Question currQuest = scenario.Questions[scenario.Num];
            if (currQuest != null)
            {
                Answer answer = currQuest.Answer;
                int oldNum = answer.Curr;
                // The item being left is stored under its old index before Curr changes; after the
                // assignment the text would land in the wrong item.
                StoreAnswer(currQuest, oldNum);

                answer.Curr = (int)nudAnswerNum.Value;
                // Past the end, items are appended one at a time and each is added to the tree at
                // its new position. For example, with Num() equal to 3 and the spinner moved to 5,
                // two items are created and added to the tree as 4 and 5.
                if (answer.Curr > answer.Num())
                {
                    int numberOfNewAns = answer.Curr - answer.Num();
                    for (int i = 0; i < numberOfNewAns; i++)
                    {
                        currQuest.NewAnswerItem();
                        AddAnswerToTree(currQuest, answer.Num());
                    }
                    lbNumOfAns.Text = answer.Num().ToString();
                }
                ShowAnswer(currQuest, currQuest.Type, answer.Curr);
                // Focus follows the shown item so the answer tree's selection matches the spinner.
                SetFocusToAnswerTree(answer.Curr);
            }
        }
        #endregion
    }
}
