/*
 * Runs the answer-editing area of the main form. It decides which answer controls are visible for
 * each question type, copies one answer item of the current question into those controls, and
 * writes edits back into the model. ShowAnswerHeader and ShowAnswerPanel set up the label, the
 * subtype list, the counter and which controls are visible. ShowAnswer then fills in the values,
 * and StoreCurrentAnswer reads the same controls back. The change handlers set scenario.HasChanges
 * and keep the question tree's answer icons in step with the correct-answer controls. Handlers and
 * media helpers all take the current question as scenario.Questions[scenario.Num].
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using Khendys.Controls;
using System.Drawing;
using QuizFaber.Model;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;

namespace QuizFaber
{
    public partial class MainForm : Form
    {
        // Layout

        // Image, Media, Property button
        private int[] baseQuestPosX = new int[3] { 865, 830, 795 };
		//
		// Layout/tools
		//
		private void ShowAnswer(Question qst, QuestionType type, int numAns)
        {
            // the spinner moves to the answer shown without storing into it the answer shown before (as ShowNodeSelected does)
            nudAnswerNum.ValueChanged -= new System.EventHandler(nudAnswerNum_ValueChanged);
            // A null question resets the controls for the given type to an empty first item, shown
            // as "1 of 1". The early return still has to re-attach the spinner handler.
            if (qst == null)
            {
                // Types without a case here, such as open-ended questions, only get currTextBox
                // cleared and the handler re-attached.
                switch (type)
                {
                    case QuestionType.QMAKE_MULTIANS:
                        SetTextBox(tbAnswer, "", QmakeTextFormat.QMAKE_TXT_TEXT, scenario.Layout.AnsFormat);
                        cbRightAns.Checked = false;
                        nudAnswerNum.Value = 1;
                        lbNumOfAns.Text = "1";
                        // Index 0 only works if InitSubTypeComboBox has already filled the list
                        // for this type. Setting an index beyond the list's items throws
                        // ArgumentOutOfRangeException.
                        cbSubType.SelectedIndex = 0;
                        ShowTextToolbar(tbAnswer, QmakeTextFormat.QMAKE_TXT_TEXT, ctrlTextFormatAns);                
                        break;
                    case QuestionType.QMAKE_BOOLEAN:
                        SetTextBox(tbAnswer, "", QmakeTextFormat.QMAKE_TXT_TEXT, scenario.Layout.AnsFormat);
                        // Both radio buttons are cleared, so a new statement starts with neither
                        // true nor false chosen.
                        rbTrue.Checked = false;
                        rbFalse.Checked = false;
                        nudAnswerNum.Value = 1;
                        lbNumOfAns.Text = "1";
                        ShowTextToolbar(tbAnswer, QmakeTextFormat.QMAKE_TXT_TEXT, ctrlTextFormatAns);
                        break;
                    case QuestionType.QMAKE_FILLGAP:
                        SetTextBox(tbAnswer, "", QmakeTextFormat.QMAKE_TXT_TEXT, scenario.Layout.AnsFormat);
                        ShowTextToolbar(tbAnswer, QmakeTextFormat.QMAKE_TXT_TEXT, ctrlTextFormatAns);
                        cbSubType.SelectedIndex = 0;
                        break;
                    case QuestionType.QMAKE_MATCHING:
                        // The boxes of both matching panels are cleared, because which panel is
                        // visible depends on the subtype.
                        SetTextBox(tbLeft, "", QmakeTextFormat.QMAKE_TXT_TEXT, scenario.Layout.AnsFormat);
                        ShowTextToolbar(tbLeft, QmakeTextFormat.QMAKE_TXT_TEXT, ctrlTextFormatAns);
                        tbLeftText.Text = "";
                        tbRightText.Text = "";
                        tbRightText2.Text = "";
                        nudAnswerNum.Value = 1;
                        lbNumOfAns.Text = "1";
                        cbSubType.SelectedIndex = 0;
                        break;
                    case QuestionType.QMAKE_CUSTOMQST:
                        cbSubType.SelectedIndex = 0;
                        // A custom question with no data shows no parameter rows.
                        dataGridViewCustomParams.Rows.Clear();
                        break;
                }
                // currTextBox is cleared on both exits, so no text box stays marked as current
                // after the controls are reloaded.
                currTextBox = null;
                // Every exit from this method must re-attach the handler. If one is missed, later
                // spinner changes no longer reach nudAnswerNum_ValueChanged.
                nudAnswerNum.ValueChanged += new System.EventHandler(nudAnswerNum_ValueChanged);
                return;
            }

            // An answer with no items gets one here first, so the per-item lookups below have
            // something to read.
            if (qst.Answer.Num() == 0)
                qst.NewAnswerItem();
            switch (type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    // Each cast assumes qst.Answer is the answer class for this type. A mismatch
                    // throws InvalidCastException.
                    ChoiceAnswer multipleAns = (ChoiceAnswer)qst.Answer;
                    // numAns is the item number also shown in the spinner, counted from 1 as in
                    // the null branch.
                    ChoiceAnswerItem item = multipleAns.GetAnswer(numAns);
                    SetTextBox(tbAnswer, item.Text, item.TextFormat, scenario.Layout.AnsFormat);
                    cbRightAns.Checked = item.Correct;
                    nudAnswerNum.Value = numAns;
                    lbNumOfAns.Text = multipleAns.Num().ToString();
                    // The subtype index is the enum value cast to int, so the enum order must
                    // match the item order that InitSubTypeComboBox adds.
                    cbSubType.SelectedIndex = (int)multipleAns.Type;
                    ShowTextToolbar(tbAnswer, item.TextFormat, ctrlTextFormatAns);
                    // The toolbar is refreshed after ShowTextToolbar has bound it to tbAnswer with
                    // this item's format.
                    ctrlTextFormatAns.UpdateToolbar();
                    break;
               
                case QuestionType.QMAKE_BOOLEAN:
                    BooleanAnswer booleanAns = (BooleanAnswer)qst.Answer;
                    BooleanItem item2 = booleanAns.GetSentence(numAns);
                    SetTextBox(tbAnswer, item2.Sentence, item2.TextFormat, scenario.Layout.AnsFormat);      
                    rbTrue.Checked = item2.IsTrue;
                    // Exactly one radio button ends up checked: false is chosen whenever IsTrue is
                    // not set.
                    rbFalse.Checked = (item2.IsTrue == false);
                    nudAnswerNum.Value = numAns;
                    lbNumOfAns.Text = booleanAns.Num().ToString();
                    ShowTextToolbar(tbAnswer, item2.TextFormat, ctrlTextFormatAns);
                    ctrlTextFormatAns.UpdateToolbar();
                    break;

                case QuestionType.QMAKE_FILLGAP:
                    FillGapAnswer fillGapAns = (FillGapAnswer)qst.Answer;      
                    // A fill-gap answer has a single phrase, so numAns is not used and the counter
                    // stays hidden.
                    SetTextBox(tbAnswer, fillGapAns.Phrase, fillGapAns.TextFormat, scenario.Layout.AnsFormat);
                    cbSubType.SelectedIndex = (int)fillGapAns.Type;
                    ShowTextToolbar(tbAnswer, fillGapAns.TextFormat, ctrlTextFormatAns);
                    ctrlTextFormatAns.UpdateToolbar();
                    break;

                case QuestionType.QMAKE_MATCHING:
                    MatchingAnswer matchingAns = (MatchingAnswer)qst.Answer;
                    // The pair is passed on without a null check, so ShowMatchingAns needs numAns
                    // to address an existing pair.
                    PairNames pairNames = matchingAns.GetPairNames(numAns);        
                    cbSubType.SelectedIndex = (int)matchingAns.Type;
                    nudAnswerNum.Value = numAns;
                    lbNumOfAns.Text = matchingAns.Num().ToString();
                    ShowMatchingAns(pairNames, matchingAns.Type);
                    break;

                case QuestionType.QMAKE_CUSTOMQST:
                    CustomAnswer customAns = (CustomAnswer)qst.Answer;
                    // With no stored type name, the first custom type in the list is selected, if
                    // the list has any.
                    if (String.IsNullOrEmpty(customAns.Name)) 
                    {
                        if (cbSubType.Items.Count > 0)
                            cbSubType.SelectedIndex = 0;
                    }
                    else
                    {
                        cbSubType.SelectedItem = customAns.Name;
                        // The label gets the custom type name appended, for example "<label> ---
                        // Name".
                        labelAnswer.Text = resourceManager.GetString("LABEL_CUSTOM_QUESTION") + " --- " + customAns.Name;
                        CustomQuestionType customQuestion = scenario.CustomQst.Find(customAns.Name);
                        // The tooltip is set only when the name still matches a custom type in the
                        // scenario.
                        if (customQuestion != null)
                        {
                            subTypeToolTip.SetToolTip(cbSubType, customQuestion.Description);
                        }
                    }
                    // The parameter grid is rebuilt in every case, including when the name is
                    // empty.
                    ShowCustomParameters(customAns);
                    break;
            }
            currTextBox = null;
            nudAnswerNum.ValueChanged += new System.EventHandler(nudAnswerNum_ValueChanged);
        }
        
        /// <summary>
        /// Fills the grid by merging saved values with the type's definition. Saved parameters
        /// still defined by the type come first, with their saved values. Parameters the answer
        /// lacks follow, with their defaults. Example: the type defines A and B, and the answer
        /// holds A=5 and C=1. The grid then shows A=5 and B=default, and C is dropped.
        /// </summary>
        private void ShowCustomParameters(CustomAnswer customAnswer)
        {
            // Rows from the previously shown answer are removed first, so they never mix with this
            // one.
            dataGridViewCustomParams.Rows.Clear();
            CustomQuestionType customQuestion = scenario.CustomQst.Find(customAnswer.Name);
            // When the type name is unknown to the scenario, the grid stays empty.
            if (customQuestion != null)
            {
                foreach (CustomAnswerItem customAnsParam in customAnswer.Params)
                {
                    // Saved parameters that the type no longer defines are left out of the grid.
                    if (customQuestion.ExistParam(customAnsParam.ParamName))
                        dataGridViewCustomParams.Rows.Add(new object[] { customAnsParam.ParamName, customAnsParam.ParamValue });
                }
                foreach (CustomParameter customQuestParam in customQuestion.Parameters)
                {
                    // Only parameters with no saved value are added here, so no name appears
                    // twice.
                    if (!customAnswer.ExistParam(customQuestParam.Name))
                        dataGridViewCustomParams.Rows.Add(new object[] { customQuestParam.Name, customQuestParam.DefValue });
                }
            }
        }
        /// <summary>
        /// Writes the visible matching boxes into the pair. A null pair is ignored.
        /// </summary>
        private void StoreMatchingAnsText(PairNames pair, MatchingAnswerType type)
        {
            if (pair != null)
            {
                // In text-only mode both sides come from the plain boxes of the first panel.
                if (type == MatchingAnswerType.QMAKE_MATCHING_TYPE_TEXT)
                {
                    pair.LeftItem = tbLeftText.Text;
                    pair.RightItem = tbRightText.Text;
                }
                else
                {
                    // In the other mode the left side is read from the rich box in the pair's own
                    // format. The right side is always plain text.
                    pair.LeftItem = GetTextBox(tbLeft, pair.TextFormat);
                    pair.RightItem = tbRightText2.Text;
                }
            }
        }
        /// <summary>
        /// Shows one pair in the panel for its type. pair must not be null.
        /// </summary>
        private void ShowMatchingAns(PairNames pair, MatchingAnswerType type)
        {
            if (type == MatchingAnswerType.QMAKE_MATCHING_TYPE_TEXT)
            {
                panelMatching2.Hide();
                panelMatching1.Show();
                // The left item may hold rich text, so it is reduced to basic text for the plain
                // box.
                tbLeftText.Text = QuizFaber.Common.Utils.Utility.RtfToTextBasic(pair.LeftItem);
                tbRightText.Text = pair.RightItem;
                // Text-only mode hides the media, image and property buttons, because the left box
                // there is plain text.
                EnableAnswerToolbar(false);
                ShowTextToolbar(tbLeft, QmakeTextFormat.QMAKE_TXT_TEXT, ctrlTextFormatAns);
            }
            else
            {
                panelMatching1.Hide();
                panelMatching2.Show();
                SetTextBox(tbLeft, pair.LeftItem, pair.TextFormat, scenario.Layout.AnsFormat);
                tbRightText2.Text = pair.RightItem;
                EnableAnswerToolbar(true);
                ctrlTextFormatAns.UpdateToolbar();
                ShowTextToolbar(tbLeft, pair.TextFormat, ctrlTextFormatAns);
            }
        }
        /// <summary>
        /// Used when the user changes the matching subtype. It copies the current entries into the
        /// other panel and returns the format the left item now has: plain text for the text-only
        /// mode, HTML otherwise. The format argument only decides how the rich box shows the text.
        /// </summary>
        private QmakeTextFormat SwitchMatchingAns(MatchingAnswerType type, QmakeTextFormat format)
        {
            if (type == MatchingAnswerType.QMAKE_MATCHING_TYPE_TEXT)
            {
                panelMatching2.Hide();
                panelMatching1.Show();
                // The rich box's Text property yields plain text, so any formatting of the left
                // item is lost when switching to text-only mode.
                tbLeftText.Text = tbLeft.Text;
                tbRightText.Text = tbRightText2.Text;
                EnableAnswerToolbar(false);
                ShowTextToolbar(tbLeft, QmakeTextFormat.QMAKE_TXT_TEXT, ctrlTextFormatAns);
                return QmakeTextFormat.QMAKE_TXT_TEXT;
            }
            else
            {
                panelMatching1.Hide();
                panelMatching2.Show();
                // The plain text is loaded into the rich box using the given format.
                SetTextBox(tbLeft, tbLeftText.Text, format, scenario.Layout.AnsFormat);
                tbRightText2.Text = tbRightText.Text;
                EnableAnswerToolbar(true);
                ctrlTextFormatAns.UpdateToolbar();
                ShowTextToolbar(tbLeft, format, ctrlTextFormatAns);
                // HTML is returned whatever format was passed in.
                return QmakeTextFormat.QMAKE_TXT_HTML;
            }
        }
        /// <summary>
        /// Sets which answer controls are visible for a question type. ansType is the subtype
        /// index, and singleAns comes from the single/multiple answer choice.
        /// </summary>
        private void ShowAnswerPanel(QuestionType type, int ansType, bool singleAns)
        {
            // The header comes first, because it refills the subtype list and the label for this
            // type.
            ShowAnswerHeader(type);
            panelAnsHeader.Show();
            
            // The custom-property button is hidden by default and shown again only in the custom
            // case.
            btnCustomProperty.Hide();

            switch (type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    // Mostro la risposta
                    EnableAnswerToolbar(true);
                    tbAnswer.Show();
                    // With a single answer the correct-answer checkbox is shown and the subtype
                    // list is hidden.
                    if (singleAns)
                    {
                        cbRightAns.Show();
                        cbSubType.Hide();
                    }
                    else
                    {
                        // With multiple answers the checkbox is shown only for subtype index 1 and
                        // hidden for index 0.
                        if (ansType == 1)
                            cbRightAns.Show();
                        else
                            cbRightAns.Hide();
                        cbSubType.Show();
                    }
                    ShowBooleanPanel(false);
                    ShowMatchingPanel(false, 0);
                    dataGridViewCustomParams.Hide();
                    break;

                case QuestionType.QMAKE_BOOLEAN:
                    EnableAnswerToolbar(true);
                    tbAnswer.Show();
                    cbRightAns.Hide();
                    cbSubType.Hide();
                    ShowBooleanPanel(true);
                    ShowMatchingPanel(false, 0);
                    dataGridViewCustomParams.Hide();
                    break;

                case QuestionType.QMAKE_OPENANS:
                    EnableAnswerToolbar(false);
                    cbRightAns.Hide();
                    tbAnswer.Hide();
                    cbSubType.Hide();
                    ShowBooleanPanel(false);
                    ShowMatchingPanel(false, 0);
                    // This method only ever hides the format toolbar, for open-ended and custom
                    // questions. It never shows it.
                    ctrlTextFormatAns.Hide();
                    dataGridViewCustomParams.Hide();
                    break;

                case QuestionType.QMAKE_FILLGAP:
                    EnableAnswerToolbar(true);
                    cbRightAns.Hide();
                    tbAnswer.Show();
                    cbSubType.Show();
                    ShowBooleanPanel(false);
                    ShowMatchingPanel(false, 0);
                    dataGridViewCustomParams.Hide();
                    break;

                case QuestionType.QMAKE_MATCHING:
                    // In matching mode the answer toolbar is enabled only for subtype 1, and
                    // ShowMatchingPanel picks the panel from the same index.
                    EnableAnswerToolbar(ansType == 1);
                    cbRightAns.Hide();
                    tbAnswer.Hide();
                    cbSubType.Show();
                    ShowBooleanPanel(false);
                    ShowMatchingPanel(true, ansType);
                    dataGridViewCustomParams.Hide();
                    break;

                // Custom questions swap the text box for the parameter grid plus the property
                // button.
                case QuestionType.QMAKE_CUSTOMQST:
                    EnableAnswerToolbar(false);
                    btnCustomProperty.Show();
                    cbRightAns.Hide();
                    tbAnswer.Hide();
                    cbSubType.Show();
                    ShowBooleanPanel(false);
                    ShowMatchingPanel(false, 0);
                    ctrlTextFormatAns.Hide();
                    dataGridViewCustomParams.Show();
                    break;
            }
        }
        /// <summary>
        /// Shows or hides the media, image and property buttons together.
        /// </summary>
        private void EnableAnswerToolbar(bool bEnabled)
        {
            if (bEnabled)
            {
                btnAnsMedia.Show();
                btnAnsImage.Show();
                btnAnsProperty.Show();
            }
            else
            {
                btnAnsMedia.Hide();
                btnAnsImage.Hide();
                btnAnsProperty.Hide();
            }
        }
        /// <summary>
        /// Sets the header for a type: the subtype list, the localized label, and whether the
        /// answer counter is visible.
        /// </summary>
        private void ShowAnswerHeader(QuestionType type)
        {
            InitSubTypeComboBox(type);
            switch (type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    labelAnswer.Text = resourceManager.GetString("LABEL_RISPOSTA");
                    // The offset shifts the counter group to the right. Multiple choice uses 0,
                    // true/false 35 and matching 95. The other types hide the group.
                    EnableNumOfAnswers(true, 0);
                    break;
                case QuestionType.QMAKE_BOOLEAN:
                    labelAnswer.Text = resourceManager.GetString("LABEL_AFFERMAZIONE");
                    EnableNumOfAnswers(true, 35);
                    break;
                case QuestionType.QMAKE_OPENANS:
                    labelAnswer.Text = resourceManager.GetString("LABEL_RISPOSTA_APERTA");
                    EnableNumOfAnswers(false, 0);
                    break;
                case QuestionType.QMAKE_FILLGAP:
                    labelAnswer.Text = resourceManager.GetString("LABEL_FRASE_PAROLE_OMESSE");
                    EnableNumOfAnswers(false, 0);
                    break;
                case QuestionType.QMAKE_MATCHING:
                    labelAnswer.Text = resourceManager.GetString("LABEL_ASSOCIAZIONE_PAROLE");
                    EnableNumOfAnswers(true, 95);
                    break;
                case QuestionType.QMAKE_CUSTOMQST:
                    labelAnswer.Text = resourceManager.GetString("LABEL_CUSTOM_QUESTION");
                    EnableNumOfAnswers(false, 0);
                    break;
            }
        }
        /// <summary>
        /// The offset is applied only when the counter is shown. Hiding leaves the positions as
        /// they were.
        /// </summary>
        private void EnableNumOfAnswers(bool bEnabled, int offset)
        {
            if (bEnabled)
            {
                nudAnswerNum.Show();
                labelOfAns.Show();
                lbNumOfAns.Show();
                SetLayoutAnswerHeader(offset);
            }
            else
            {
                nudAnswerNum.Hide();
                labelOfAns.Hide();
                lbNumOfAns.Hide();
            }
        }
        /// <summary>
        /// Moves the three counter controls horizontally by the same offset. Example: with offset
        /// 35 the spinner goes to baseAnsPosX[0] + 35 at y 10, and the two labels sit at y 12.
        /// </summary>
        private void SetLayoutAnswerHeader(int offset)
        {
            nudAnswerNum.Location = new Point(baseAnsPosX[0] + offset, 10);
            labelOfAns.Location = new Point(baseAnsPosX[1] + offset, 12);
            lbNumOfAns.Location = new Point(baseAnsPosX[2] + offset, 12);
        }
        /// <summary>
        /// Rebuilds the subtype list for a type. Clearing first keeps items from a previous type
        /// from piling up.
        /// </summary>
        private void InitSubTypeComboBox(QuestionType type)
        {
            cbSubType.Items.Clear();
            if (type == QuestionType.QMAKE_MULTIANS)
            {
                cbSubType.Items.Add(resourceManager.GetString("CB_MULTIANS_POINT"));
                cbSubType.Items.Add(resourceManager.GetString("CB_MULTIANS_SIMPLE"));
            }
            else if (type == QuestionType.QMAKE_FILLGAP)
            {
                cbSubType.Items.Add(resourceManager.GetString("CB_FILLGAP_CASELLA_VUOTA"));
                cbSubType.Items.Add(resourceManager.GetString("CB_FILLGAP_CON_LISTA"));
            }
            else if (type == QuestionType.QMAKE_MATCHING)
            {
                cbSubType.Items.Add(resourceManager.GetString("CB_MATCHING_BOTH_TEXT"));
                cbSubType.Items.Add(resourceManager.GetString("CB_MATCHING_TEXT_ON_RIGHT"));
            }
            else if (type == QuestionType.QMAKE_CUSTOMQST)
            {
                // Custom types come from the scenario, so with no scenario the list stays empty.
                // Types without a branch also get an empty list.
                if (scenario != null)
                {
                    foreach(CustomQuestionType customQst in scenario.CustomQst.Items)
                    {
                        cbSubType.Items.Add(customQst.Name);
                    }

                }
            }
        }
        /// <summary>
        /// Creates the subtype tooltip and preloads its six localized texts. The delays are in
        /// milliseconds: the tip appears after 500 ms and stays for 8 seconds.
        /// </summary>
        private void InitSubTypeOfQuestionTooltips()
        {
            subTypeToolTip = new ToolTip();
            subTypeToolTip.AutoPopDelay = 8000;
            subTypeToolTip.InitialDelay = 500;
            subTypeToolTip.ReshowDelay = 500;
            subTypeToolTip.ShowAlways = false;

            // The array is ordered in pairs: 0–1 for multiple choice, 2–3 for fill-gap, 4–5 for
            // matching. SetSubTypeOfQuestionTooltips relies on this order.
            subTypeOfQuestToolTipText = new string[6];
            subTypeOfQuestToolTipText[0] = resourceManager.GetString("TOOLTIP_SUBTYPE_MULTIANS_POINT");
            subTypeOfQuestToolTipText[1] = resourceManager.GetString("TOOLTIP_SUBTYPE_MULTIANS_SIMPLE");
            subTypeOfQuestToolTipText[2] = resourceManager.GetString("TOOLTIP_SUBTYPE_FILLGAP_CASELLA_VUOTA");
            subTypeOfQuestToolTipText[3] = resourceManager.GetString("TOOLTIP_SUBTYPE_FILLGAP_CON_LISTA");
            subTypeOfQuestToolTipText[4] = resourceManager.GetString("TOOLTIP_SUBTYPE_MATCHING_BOTH_TEXT");
            subTypeOfQuestToolTipText[5] = resourceManager.GetString("TOOLTIP_SUBTYPE_MATCHING_TEXT_ON_RIGHT");
        }
        /// <summary>
        /// Picks the tooltip by type and index. Index 0 gives the first text of the pair, and any
        /// other index, including -1, gives the second.
        /// </summary>
        private void SetSubTypeOfQuestionTooltips(QuestionType type, int selectedIndex)
        {   
            string tooltip = "";
            if (type == QuestionType.QMAKE_MULTIANS)
            {
                if (selectedIndex == 0)
                    tooltip = subTypeOfQuestToolTipText[0];
                else
                    tooltip = subTypeOfQuestToolTipText[1];
            }
            else if (type == QuestionType.QMAKE_FILLGAP)
            {
                if (selectedIndex == 0)
                    tooltip = subTypeOfQuestToolTipText[2];
                else
                    tooltip = subTypeOfQuestToolTipText[3];
            }
            else if (type == QuestionType.QMAKE_MATCHING)
            {
                if (selectedIndex == 0)
                    tooltip = subTypeOfQuestToolTipText[4];
                else
                    tooltip = subTypeOfQuestToolTipText[5];
            }

            // Types without a pair get an empty string here.
            subTypeToolTip.SetToolTip(cbSubType, tooltip);

        }
        /// <summary>
        /// Hides both matching panels, or shows exactly one of them, chosen by comparing type with
        /// the text-only enum value.
        /// </summary>
        private void ShowMatchingPanel(bool bEnable, int type)
        {
            if (bEnable == false)
            {
                panelMatching1.Hide();
                panelMatching2.Hide();
            }
            else
            {
                if (type == (int)MatchingAnswerType.QMAKE_MATCHING_TYPE_TEXT)
                {
                    panelMatching1.Show();
                    panelMatching2.Hide();
                }
                else
                {
                    panelMatching1.Hide();
                    panelMatching2.Show();
                }
            }
        }
        /// <summary>
        /// Shows or hides the true/false radio buttons together.
        /// </summary>
        public void ShowBooleanPanel(bool bEnable)
        {
            if (bEnable)
            {
                rbFalse.Show();
                rbTrue.Show();
            }
            else
            {
                rbFalse.Hide();
                rbTrue.Hide();
            }
        }

        //
        // Data <--> GUI
        //
        private void StoreCurrentAnswer(Question qst)
        {
            // numAns stays 0 for types that have one answer item or none.
            int numAns = 0;
            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                case QuestionType.QMAKE_BOOLEAN:
                case QuestionType.QMAKE_MATCHING:
                    // Only multi-item types take the item number from the spinner.
                    numAns = (int)nudAnswerNum.Value;
                    break;
                default:
                    break;
            }
            StoreAnswer(qst, numAns);
        }
        /// <summary>
        /// Copies the controls into the answer item ansNum of qst, using the same controls
        /// ShowAnswer filled.
        /// </summary>
        private void StoreAnswer(Question qst, int ansNum)
        {
            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    ChoiceAnswer multipleAns = (ChoiceAnswer)qst.Answer;
                    // Index 0 means a single answer and index 1 means multiple. Any other index
                    // leaves SingleAns unchanged.
                    if (cbTypeOfQuestion.SelectedIndex == 0)
                        multipleAns.SingleAns = true;
                    else if (cbTypeOfQuestion.SelectedIndex == 1)
                        multipleAns.SingleAns = false;
                    // The subtype index is mapped back to the enum, the reverse of the cast in
                    // ShowAnswer.
                    multipleAns.Type = ChoiceAnswer.GetType(cbSubType.SelectedIndex);
                    ChoiceAnswerItem itemM = multipleAns.GetAnswer(ansNum);
                    // A missing item stores nothing and leaves HasChanges untouched.
                    if (itemM != null)
                    {
                        itemM.Text = GetTextBox(tbAnswer, itemM.TextFormat);
                        itemM.Correct = cbRightAns.Checked;
                        scenario.HasChanges = true;
                    }
                    break;

                case QuestionType.QMAKE_BOOLEAN:
                    BooleanAnswer trueFalseAns = (BooleanAnswer)qst.Answer;
                    BooleanItem itemB = trueFalseAns.GetSentence(ansNum);
                    if (itemB != null)
                    {
                        itemB.Sentence = GetTextBox(tbAnswer, itemB.TextFormat);
                        itemB.IsTrue = rbTrue.Checked;
                        scenario.HasChanges = true;
                    }
                    break;

                case QuestionType.QMAKE_FILLGAP:
                    FillGapAnswer fillGapAns = (FillGapAnswer)qst.Answer;
                    // A fill-gap answer is always written back and always marks the scenario
                    // changed.
                    fillGapAns.Phrase = GetTextBox(tbAnswer, fillGapAns.TextFormat);
                    fillGapAns.Type = FillGapAnswer.GetType(cbSubType.SelectedIndex);
                    scenario.HasChanges = true;
                    break;

                case QuestionType.QMAKE_MATCHING:
                    MatchingAnswer matchingAns = (MatchingAnswer)qst.Answer;
                    // The type is stored before the pair is read, so StoreMatchingAnsText takes
                    // its text from the panel of the newly chosen subtype.
                    matchingAns.Type = MatchingAnswer.GetType(cbSubType.SelectedIndex);
                    PairNames pair = matchingAns.GetPairNames(ansNum);
                    StoreMatchingAnsText(pair, matchingAns.Type);
                    scenario.HasChanges = true;
                    break;

                case QuestionType.QMAKE_CUSTOMQST:
                    CustomAnswer customAns = (CustomAnswer)qst.Answer;
                    // SelectedItem is null when nothing is selected, so Name can become null here.
                    customAns.Name = (string)cbSubType.SelectedItem;
                    ReadCustomValues(customAns);
                    scenario.HasChanges = true;
                    break;
                // Open Ended
                default:
                    break;
            }
        }
        /// <summary>
        /// Replaces the answer's parameters with every grid row, in order. Convert.ToString turns
        /// an empty cell into an empty string rather than null.
        /// </summary>
        private void ReadCustomValues(CustomAnswer customAns)
        {
            int paramCount = dataGridViewCustomParams.Rows.Count;
            customAns.Params.Clear();
            for (int i = 0; i < paramCount; i ++)
            {
                DataGridViewRow param = dataGridViewCustomParams.Rows[i];
                // Cells are read by column name, so the grid must keep columns named ParamName and
                // ParamValue.
                string name = Convert.ToString(param.Cells["ParamName"].Value);
                string value = Convert.ToString(param.Cells["ParamValue"].Value);
                customAns.Params.Add(new CustomAnswerItem(name, value));
            }
        }
		//
		// User interaction
		//
		private void SetAnsTooltip()
        {
			// Each of the three answer buttons gets its own tooltip instance, with localized text.
			ToolTip toolTipQMedia = new ToolTip();
			ToolTip toolTipQImage = new ToolTip();
			ToolTip toolTipQProperty = new ToolTip();
			toolTipQImage.SetToolTip(btnAnsImage, resourceManager.GetString("Tooltip_btnAnsImage"));
			toolTipQMedia.SetToolTip(btnAnsMedia, resourceManager.GetString("Tooltip_btnAnsMedia"));
			toolTipQProperty.SetToolTip(btnAnsProperty, resourceManager.GetString("Tooltip_btnAnsProperty"));
		}

		// Events
		private void tbAnswer_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on a selected media reference opens the media dialog for it, together
            // with the answer's media list. If the selection does not resolve to media, nothing
            // happens.
            QmakeMultimedia media = GetCurrentMultimedia(tbAnswer, false);
            if (media != null)
            {
                GUI.MediaObjectDlg dlg = new GUI.MediaObjectDlg();
                dlg.Init(media, settings, GetCurrentMultimediaList(false), false);
                dlg.ShowDialog();
            }
        }
        private void tbLeft_DoubleClick(object sender, EventArgs e)
        {
            // Same as tbAnswer_DoubleClick, but for the rich left box of a matching pair. It also
            // uses the answer's media.
            QmakeMultimedia media = GetCurrentMultimedia(tbLeft, false);
            if (media != null)
            {
                GUI.MediaObjectDlg dlg = new GUI.MediaObjectDlg();
                dlg.Init(media, settings, GetCurrentMultimediaList(false), false);
                dlg.ShowDialog();
            }
        }
		
		// Textbox
		//
		private void tbQuestion_TextChanged(object sender, EventArgs e)
		{
			// Marks the scenario changed, then balances square brackets in the question text
			// through the question's media manager.
			ExRichTextBox textBox = (ExRichTextBox)sender;
			scenario.HasChanges = true;

			Question question = scenario.Questions[scenario.Num];
			if (question != null)
			{
				QmakeMediaManager mediaMgr = new QmakeMediaManager(question.MediaManager);
				// The IsBalancing check keeps a balance that is already running from being started
				// again from this handler.
				if (!mediaMgr.IsBalancing)
					mediaMgr.BalanceSquareBrackets(textBox);
			}
		}
		private void tbAnswer_TextChanged(object sender, EventArgs e)
        {
            ExRichTextBox textBox = (ExRichTextBox)sender;
            scenario.HasChanges = true;

            Question question = scenario.Questions[scenario.Num];
            if (question != null)
            {
                // Answer text is balanced against the answer's media manager, not the question's.
                QmakeMediaManager mediaMgr = new QmakeMediaManager(question.Answer.MediaManager);
                if (!mediaMgr.IsBalancing)
                    mediaMgr.BalanceSquareBrackets(textBox);
            }
        }
        /// <summary>
        /// Edits in the matching boxes only set the change flag.
        /// </summary>
        private void tbLeft_TextChanged(object sender, EventArgs e)
        {
            scenario.HasChanges = true;
        }
        private void tbRight_TextChanged(object sender, EventArgs e)
        {
            scenario.HasChanges = true;
        }

        // Checkbox
        private void rbTrue_CheckedChanged(object sender, EventArgs e)
        {
            scenario.HasChanges = true;
            // The tree icon of the current answer follows rbTrue.Checked.
            SetRightAnswerIntoTree(rbTrue.Checked);
        }
        private void rbFalse_CheckedChanged(object sender, EventArgs e)
        {
            // rbFalse only sets the change flag. The icon is driven by rbTrue alone.
            scenario.HasChanges = true;
        }

        private void cbRightAns_CheckedChanged(object sender, EventArgs e)
        {
            scenario.HasChanges = true;

            // The checkbox state is read before CheckRightAnswer runs, and then passed on for the
            // current node's icon.
            bool correct = cbRightAns.Checked;
            CheckRightAnswer();
            SetRightAnswerIntoTree(correct);
        }

        private void tbTitle_TextChanged(object sender, EventArgs e)
        {
            scenario.HasChanges = true;
        }

        /// <summary>
        /// In single-answer mode, a checked box makes the current item the only correct one: it is
        /// marked correct in the model and every other answer node gets the wrong-answer icon.
        /// </summary>
        private void CheckRightAnswer()
        {
            if (cbRightAns.Checked)
            {
                Question question = scenario.Questions[scenario.Num];
                TreeNode questionNode = FindQuestionNode(scenario.Num);
                if (question != null && questionNode != null)
                {
                    ChoiceAnswer multipleAns = (ChoiceAnswer)question.Answer;
                    if (multipleAns.SingleAns)
                    {
                        // SetCorrect receives the current item number, Curr.
                        multipleAns.SetCorrect(multipleAns.Curr);

                        tvQuestionsTree.BeginUpdate();
                        // Answer nodes are numbered from 1 to Num(). Example: with 4 answers and
                        // Curr = 2, nodes 1, 3 and 4 get AnswerDelIconRow, and node 2 is left for
                        // SetRightAnswerIntoTree.
                        for (int i = 1; i <= question.Answer.Num(); i++)
                        {
                            TreeNode node = FindAnswerNode(questionNode, i);
                            if (node != null && i != multipleAns.Curr)
                            {
                                node.ImageIndex = (int)QTreeIcon.AnswerDelIconRow;
                                node.SelectedImageIndex = (int)QTreeIcon.AnswerDelIconRow;
                            }
                        }
                        tvQuestionsTree.EndUpdate();
                    }
                }
            }
        }
        /// <summary>
        /// Sets the icon of the current answer's node: the answer icon when correct, the delete
        /// icon otherwise.
        /// </summary>
        private void SetRightAnswerIntoTree(bool correct)
        {
            Question question = scenario.Questions[scenario.Num];
            TreeNode questionNode = FindQuestionNode(scenario.Num);
            if (question != null && questionNode != null)
            {
                TreeNode nodeCorrect = FindAnswerNode(questionNode, question.Answer.Curr);
                if (nodeCorrect != null)
                {
                    tvQuestionsTree.BeginUpdate();
                    // Both image indexes are set, so the icon stays the same while the node is
                    // selected.
                    nodeCorrect.ImageIndex = correct ? (int)QTreeIcon.AnswerIconRow : (int)QTreeIcon.AnswerDelIconRow;
                    nodeCorrect.SelectedImageIndex = correct ? (int)QTreeIcon.AnswerIconRow : (int)QTreeIcon.AnswerDelIconRow;
                    tvQuestionsTree.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Resolves the selected text of a box to a media object. isQuestion chooses the question's
        /// manager or the answer's. It returns null when there is no current question.
        /// </summary>
        private QmakeMultimedia GetCurrentMultimedia(ExRichTextBox textBox, bool isQuestion)
        {
            Question question = scenario.Questions[scenario.Num];
            if (question != null)
            {
                if (isQuestion)
                {
                    QmakeMediaManager mediaMgr = new QmakeMediaManager(question.MediaManager);
                    return mediaMgr.GetMultimediaFrom(textBox.SelectedText);
                }
                else
                {
                    QmakeMediaManager mediaMgr = new QmakeMediaManager(question.Answer.MediaManager);
                    return mediaMgr.GetMultimediaFrom(textBox.SelectedText);
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the media list of the current question or of its answer, or null when there is
        /// no current question.
        /// </summary>
        private List<QmakeMultimedia> GetCurrentMultimediaList(bool isQuestion)
        {
            Question question = scenario.Questions[scenario.Num];
            if (question != null)
            {
                if (isQuestion)
                    return question.MediaObjects;
                else
                    return question.Answer.MediaObjects;
            }
            return null;
        }

        /// <summary>
        /// Widens the selection to the whole media reference around the caret. Example: with
        /// borders 10 and 18 it selects 8 characters from position 10. If no reference is found,
        /// the selection is left as it is.
        /// </summary>
        private void HighlightMediaObject(ExRichTextBox textBox)
        {
            int nPos = textBox.SelectionStart;
            if (QmakeMediaManager.GetMultimediaBorders(textBox.Text, nPos, out int bPos, out int ePos))
            {
                textBox.Select(bPos, ePos - bPos);
            }
        }
        /// <summary>
        /// Removes the selected media object from the question's or the answer's list, but only if
        /// its name occurs exactly once in the box.
        /// </summary>
        private void DeleteMediaObject(ExRichTextBox textBox, bool isQuestion)
        {
            Question question = scenario.Questions[scenario.Num];
            if (question != null)
            {
                if (isQuestion)
                {
                    QmakeMediaManager mediaMgr = new QmakeMediaManager(question.MediaManager);
                    QmakeMultimedia media = mediaMgr.GetMultimediaFrom(textBox.SelectedText);
                    // The count is taken from the current text, so this must run while the
                    // reference is still there. If it ran afterwards the count would be 0 and the
                    // object would be kept. With two or more occurrences the object is also kept,
                    // because other references remain.
                    if (media != null && mediaMgr.CountMultimedia(textBox.Text, media.Name) == 1)
                        question.MediaObjects.Remove(media);
                }
                else
                {
                    QmakeMediaManager mediaMgr = new QmakeMediaManager(question.Answer.MediaManager);
                    QmakeMultimedia media = mediaMgr.GetMultimediaFrom(textBox.SelectedText);
                    if (media != null && mediaMgr.CountMultimedia(textBox.Text, media.Name) == 1)
                        question.Answer.MediaObjects.Remove(media);
                }
            }
        }
    }
}
