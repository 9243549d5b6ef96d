/*
 * Keeps the question tree, the category tree and the slides tab of the main form in step with the
 * scenario, and turns clicks, keys, drags, context-menu and toolbar commands on those trees into
 * scenario edits. Each tree node's label is a fixed prefix plus a number, and that number is
 * parsed back with Substring and Convert.ToInt16 to find the question or answer it stands for, so
 * the labels must always match the numbering in the scenario. Commands that change the scenario
 * first call StoreCurrentQuestion so the editor's contents are written back before anything moves,
 * then rebuild the affected nodes and push the new position into the question and answer spinners.
 * Node icons are picked from treeQstImageList by fixed indexes, or by the custom type's name as
 * key for custom questions with an icon.
 */
using Khendys.Controls;
using Newtonsoft.Json;
using QuizFaber.Common.Utils;
using QuizFaber.GUI;
using QuizFaber.Model.Questions;
using QuizFaber.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using MessageBox = System.Windows.Forms.MessageBox;



namespace QuizFaber
{
    public partial class MainForm : Form
    {
        /* ------------- PRIVATE Event functions -------------- */

        private void tabControlNavigation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each tab rebuilds its tree from the scenario when it is shown, so edits made
            // elsewhere appear without any separate refresh step.
            var selected = tabControlNavigation.SelectedTab;

            if (selected == tabControlNavigation.TabPages["tabPageQuests"])
            {
                InitQuestionsTree();
                SetFocusToQuestionTree();
                // A freshly built tree has all nodes collapsed, so the flag is reset to match and
                // the next expand/collapse command expands.
                questionsTreeCollapsed = true;
            }
            else if (selected == tabControlNavigation.TabPages["tabPageCategories"])
            {
                InitCategoriesTree();
                // The category tree opens on the category of the question that is current in the
                // editor.
                var question = scenario.Questions[(int)scenario.Num];
                if (question != null)
                {
                    SetFocusToCategoryNode(question.CategoryName);
                }
                categoriesTreeCollapsed = true;
            }
            else if (selected == tabControlNavigation.TabPages["tabPageSlides"])
            {
                InitSlidesTree();
                var question = scenario.Questions[(int)scenario.Num];
                if (question != null)
                {
                    // The slides tree opens on the first slide of the current question.
                    var slide = question.QuestionSlides.First();
                    if (slide != null)
                    {
                        SetFocusToSlideNode(slide.Name);
                    }
                }
                slidesTreeCollapsed = true;
            }
        }

        /// <summary>
        /// Rebuilds the whole question tree. Root nodes are questions and their children are
        /// answers. Painting is suspended between BeginUpdate and EndUpdate, and the first question
        /// ends up selected.
        /// </summary>
        private void InitQuestionsTree()
        {
            tvQuestionsTree.BeginUpdate();
            tvQuestionsTree.Nodes.Clear();
            string qstNodeName;
            TreeNode prevNode = null;
            TreeNode node = null;
            // Custom icons must be in the image list before SetQuestionTypeTreeNodeIcon assigns an
            // ImageKey by the custom type's name.
            InitCustomIcons();

            foreach (Question q in scenario.Questions)
            {
                // The label is the question prefix plus q.Num, which ShowNodeSelected and
                // FindQuestionNode later parse and match. For example, question 3 gets the prefix
                // followed by "3".
                qstNodeName = LABEL_QST_NODE + q.Num.ToString();
                node = tvQuestionsTree.Nodes.Add(qstNodeName);
                SetQuestionTypeTreeNodeIcon(node, q, q.SingleRightAnswer);
                // An excluded question shows image 2 instead of its type icon, so the override
                // comes after the type icon is set.
                if (!q.Include)
                {
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 2;
                }
                // Only the first node added is kept, so the first question becomes the selection.
                if (prevNode == null) prevNode = node;
                InitAnswersNode(node, q);
            }
            tvQuestionsTree.SelectedNode = prevNode;
            tvQuestionsTree.Focus();
            tvQuestionsTree.EndUpdate();
        }

        /// <summary>
        /// Replaces the answer children of one question node and picks each answer's icon from the
        /// answer data. Image 8 marks an answer that counts as correct, 9 one that counts as wrong,
        /// and 1 a neutral answer.
        /// </summary>
        private void InitAnswersNode(TreeNode parentNode, Question quest)
        {
            string ansNodeName;
            int num = quest.Answer.Num();
            int cnt = 1;

            // The old children are cleared first, so callers can rerun this after any answer
            // change without creating duplicates.
            parentNode.Nodes.Clear();

            if (quest.Type == QuestionType.QMAKE_MULTIANS && quest.Answer.Items() != null)
            {
                ChoiceAnswer ans = (ChoiceAnswer)quest.Answer;
                cnt = 1;
                foreach (ChoiceAnswerItem item in ans.Items())
                {
                    int imageIndex;
                    // In right/wrong mode only the Correct flag matters. In the other choice modes
                    // the icon comes from the points signs.
                    if (ans.Type == ChoiceAnswerType.QMAKE_ANS_TYPE_RW)
                    {
                        if (item.Correct) imageIndex = 8;
                        else imageIndex = 9;
                    }
                    else
                    {
                        // For example, PointsIn 2 with PointsOut -1 gives image 8, and PointsIn -1
                        // with PointsOut 1 gives 9. PointsIn 0 fails both tests and gives 1.
                        if (item.PointsIn > 0 && item.PointsOut < 0)
                        {
                            imageIndex = 8; // conta per risposta corretta
                        }
                        else if (item.PointsIn < 0 && item.PointsOut > 0)
                        {
                            imageIndex = 9; // conta per risposta sbagliata
                        }
                        else imageIndex = 1; // non conta

                    }

                    ansNodeName = LABEL_ANS_NODE + cnt.ToString();
                    TreeNode treeNode = parentNode.Nodes.Add(ansNodeName);
                    treeNode.ImageIndex = imageIndex;
                    treeNode.SelectedImageIndex = imageIndex;
                    cnt++;
                }
            }
            else if (quest.Type == QuestionType.QMAKE_BOOLEAN && quest.Answer.Items() != null)
            {
                BooleanAnswer ans = (BooleanAnswer)quest.Answer;
                cnt = 1;
                foreach (BooleanItem item in ans.Items())
                {
                    int imageIndex;
                    // A true/false item shows 8 when IsTrue and 9 otherwise.
                    if (item.IsTrue) imageIndex = 8;
                    else imageIndex = 9;

                    ansNodeName = LABEL_ANS_NODE + cnt.ToString();
                    TreeNode treeNode = parentNode.Nodes.Add(ansNodeName);
                    treeNode.ImageIndex = imageIndex;
                    treeNode.SelectedImageIndex = imageIndex;
                    cnt++;
                }
            }
            else
            {
                // Other question types get Answer.Num() plain nodes labeled 1..Num with the
                // neutral image 1. When Num is 0 no child is created.
                for (cnt = 1; cnt <= num; cnt++)
                {
                    ansNodeName = LABEL_ANS_NODE + cnt.ToString();
                    TreeNode treeNode = parentNode.Nodes.Add(ansNodeName);
                    treeNode.ImageIndex = 1;
                    treeNode.SelectedImageIndex = 1;
                }
            }
        }

        /// <summary>
        /// Adds the tree nodes for a question just created by the scenario, in both the question
        /// tree and its category branch. needUpdate tells the helpers whether to suspend painting
        /// themselves.
        /// </summary>
        private void AddNewQuestionToTree(Question newQst, bool needUpdate)
        {
            TreeNode qstNode;
            TreeNode catNode;

            qstNode = AddQuestionToTree(needUpdate);
            // A new question with exactly one answer item also gets answer node 1. The icon passed
            // here is 1.
            if (newQst.Answer.Num() == 1)
                AddAnswerToTree(qstNode, 1, 1);
            // The helpers first give the nodes image 0, so the real type icon is applied
            // afterwards on both trees.
            SetQuestionTypeTreeNodeIcon(qstNode, newQst, newQst.SingleRightAnswer);

            catNode = AddQuestionToCategoryTree(newQst.CategoryName, needUpdate);
            SetQuestionTypeTreeNodeIcon(catNode, newQst, newQst.SingleRightAnswer);
        }

        /// <summary>
        /// The label number comes from scenario.NumOfQuestions, so this runs only after the
        /// scenario has created the question, making the new node the last one. With 4 questions,
        /// adding one gives a node labeled with the prefix and "5".
        /// </summary>
        private TreeNode AddQuestionToTree(bool needUpdate)
        {
            // When needUpdate is false, the caller controls BeginUpdate/EndUpdate, so several
            // additions can be batched under one repaint.
            if (needUpdate) tvQuestionsTree.BeginUpdate();
            String nodeName = LABEL_QST_NODE + scenario.NumOfQuestions.ToString();

            TreeNode node = tvQuestionsTree.Nodes.Add(nodeName);
            node.ImageIndex = 0;
            node.SelectedImageIndex = 0;
            tvQuestionsTree.SelectedNode = node;
            tvQuestionsTree.Focus();
            if (needUpdate) tvQuestionsTree.EndUpdate();
            return node;
        }

        /// <summary>
        /// Adds answer node numOfAns to the current question's node. The icon is 9 for choice and
        /// true/false questions and 1 for other types.
        /// </summary>
        private void AddAnswerToTree(Question quest, int numOfAns)
        {
            int imageIndex;

            if (quest.Type == QuestionType.QMAKE_MULTIANS || quest.Type == QuestionType.QMAKE_BOOLEAN)
            {
                imageIndex = 9;
            }
            else
            {
                imageIndex = 1;
            }
            tvQuestionsTree.BeginUpdate();
            TreeNode qstNode = FindQuestionNode((int)scenario.Num);

            if (qstNode != null)
                AddAnswerToTree(qstNode, numOfAns, imageIndex);
            tvQuestionsTree.EndUpdate();
        }

        /// <summary>
        /// Adds one answer child, selects it and focuses the tree. When numOfAns is zero or
        /// negative nothing is added and null is returned.
        /// </summary>
        private TreeNode AddAnswerToTree(TreeNode treeNode, int numOfAns, int imageIndex)
        {
            TreeNode ansNode = null;
            if (numOfAns > 0)
            {
                String ansNodeName = LABEL_ANS_NODE + numOfAns.ToString();
                ansNode = treeNode.Nodes.Add(ansNodeName);
                ansNode.ImageIndex = imageIndex;
                ansNode.SelectedImageIndex = imageIndex;

                tvQuestionsTree.SelectedNode = ansNode;
                tvQuestionsTree.Focus();
            }
            return ansNode;
        }

        /// <summary>
        /// Selects the node of the question current in the scenario, if the tree has one.
        /// </summary>
        private void SetFocusToQuestionTree()
        {
            var node = FindQuestionNode((int)scenario.Num);
            if (node != null)
            {
                tvQuestionsTree.SelectedNode = node;
                tvQuestionsTree.Focus();
            }
        }

        /// <summary>
        /// Selects the answer node that matches qst.Answer.Curr under the given question node.
        /// </summary>
        private void SetFocusToAnswerTree(TreeNode parent, Question qst)
        {
            var node = FindAnswerNode(parent, qst.Answer.Curr);
            if (node != null)
            {
                tvQuestionsTree.SelectedNode = node;
                tvQuestionsTree.Focus();
            }
        }

        private void SetFocusToAnswerTree(int numOfAns)
        {
            var qstNode = FindQuestionNode((int)scenario.Num);
            if (qstNode != null)
            {
                var node = FindAnswerNode(qstNode, numOfAns);
                if (node != null)
                {
                    tvQuestionsTree.SelectedNode = node;
                    tvQuestionsTree.Focus();
                }
            }
        }

        /// <summary>
        /// Scans only the root nodes, so only question nodes can match, never answers. The match is
        /// on the full label text, and the first match wins.
        /// </summary>
        private TreeNode FindQuestionNode(int numOfQst)
        {
            foreach (TreeNode node in tvQuestionsTree.Nodes)
            {
                if (node.Text.Equals(LABEL_QST_NODE + numOfQst.ToString()))
                    return node;
            }
            return null;
        }

        /// <summary>
        /// Matches answer labels among the direct children of one question node only.
        /// </summary>
        private TreeNode FindAnswerNode(TreeNode qstNode, int numOfAns)
        {
            foreach (TreeNode node in qstNode.Nodes)
            {
                if (node.Text.Equals(LABEL_ANS_NODE + numOfAns.ToString()))
                    return node;
            }
            return null;
        }

        private void tvQuestionsTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode clickedNode = e.Node;
            ShowNodeSelected(clickedNode);
        }

        /// <summary>
        /// Turns a selected node into spinner values. Setting nudQuestionNum or nudAnswerNum is
        /// what moves the editor to that question or answer.
        /// </summary>
        private void ShowNodeSelected(TreeNode node)
        {
            if (node.Text.StartsWith(LABEL_QST_NODE))
            {
                // The number is the label text after the prefix. For example, prefix plus "12"
                // parses to 12.
                short numOfQst = Convert.ToInt16(node.Text.Substring(LABEL_QST_NODE.Length));
                nudQuestionNum.Value = numOfQst;
            }
            else if (node.Text.StartsWith(LABEL_ANS_NODE))
            {
                short numOfAns = Convert.ToInt16(node.Text.Substring(LABEL_ANS_NODE.Length));
                // An answer node's parent is its question node, which tells which question the
                // answer belongs to.
                short numOfQst = Convert.ToInt16(node.Parent.Text.Substring(LABEL_QST_NODE.Length));
                if (numOfQst != scenario.Num)
                {
                    // The answer spinner's handler is detached while the question spinner moves to
                    // another question, so changes to the answer spinner during that switch do not
                    // run it. The answer is then chosen explicitly below.
                    nudAnswerNum.ValueChanged -= new System.EventHandler(nudAnswerNum_ValueChanged);
                    nudQuestionNum.Value = numOfQst;
                    nudAnswerNum.ValueChanged += new System.EventHandler(nudAnswerNum_ValueChanged);
                }

                nudAnswerNum.Value = numOfAns;
            }
        }

        private void tvQuestionsTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {

        }





        /// <summary>
        /// Refreshes the current question's node after its type or answers change: its type icon
        /// and its whole answer subtree.
        /// </summary>
        private void SetQuestionTypeTreeNodeIcon(Question qst, int numOfAns)
        {
            var qstNode = FindQuestionNode((int)scenario.Num);
            if (qstNode != null)
            {
                tvQuestionsTree.BeginUpdate();
                SetQuestionTypeTreeNodeIcon(qstNode, qst, qst.SingleRightAnswer);
                InitAnswersNode(qstNode, qst);
                tvQuestionsTree.EndUpdate();
            }
        }

        /// <summary>
        /// Maps the question type to its icon: multiple choice uses 7 when single-answer and 0
        /// otherwise, true/false 3, open 5, fill-gap 6, matching 4. Custom questions use their
        /// type's keyed image, or 11 when none is found. Types not listed leave the node's icon
        /// unchanged.
        /// </summary>
        private void SetQuestionTypeTreeNodeIcon(TreeNode node, Question qst, bool singleAns)
        {
            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    if (singleAns)
                    {
                        node.ImageIndex = 7;
                        node.SelectedImageIndex = 7;
                    }
                    else
                    {
                        node.ImageIndex = 0;
                        node.SelectedImageIndex = 0;
                    }
                    break;
                case QuestionType.QMAKE_BOOLEAN:
                    node.ImageIndex = 3;
                    node.SelectedImageIndex = 3;
                    break;
                case QuestionType.QMAKE_OPENANS:
                    node.ImageIndex = 5;
                    node.SelectedImageIndex = 5;
                    break;
                case QuestionType.QMAKE_CUSTOMQST:
                    CustomAnswer customAns = (CustomAnswer)qst.Answer;
                    // The custom type is looked up by the name stored in the answer. The keyed
                    // image exists only if InitCustomIcons or UpdateCustomIcons added it under
                    // that same name.
                    CustomQuestionType customQType = scenario.CustomQst.Find(customAns.Name);
                    if (customQType != null && customQType.IconData != null)
                    {
                        node.ImageKey = customQType.Name;
                        node.SelectedImageKey = customQType.Name;
                    }
                    else
                    {
                        node.ImageIndex = 11;
                        node.SelectedImageIndex = 11;
                    }
                    break;
                case QuestionType.QMAKE_FILLGAP:
                    node.ImageIndex = 6;
                    node.SelectedImageIndex = 6;
                    break;
                case QuestionType.QMAKE_MATCHING:
                    node.ImageIndex = 4;
                    node.SelectedImageIndex = 4;
                    break;
            }
        }

        /// <summary>
        /// Applies the include rule to one node: included questions get their type icon, excluded
        /// ones image 2.
        /// </summary>
        private void SetQuestionNodeIcon(TreeNode node, Question qst)
        {
            tvQuestionsTree.BeginUpdate();
            if (qst.Include)
            {
                SetQuestionTypeTreeNodeIcon(node, qst, qst.SingleRightAnswer);
            }
            else
            {
                node.ImageIndex = 2;
                node.SelectedImageIndex = 2;
            }
            tvQuestionsTree.EndUpdate();
        }

        private void SetQuestionNodeIcon(int numQst)
        {
            var qstNode = FindQuestionNode(numQst);
            if (qstNode != null)
            {
                // The scenario's question list is indexed by the same number that appears in the
                // node label.
                Question qst = scenario.Questions[numQst];
                SetQuestionNodeIcon(qstNode, qst);
            }
        }




        private void tvQuestionsTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode clickedNode = e.Node;
            // Mouse selections are handled in NodeMouseClick, so only keyboard moves are forwarded
            // here. This keeps a click from updating the editor twice.
            if (e.Action == TreeViewAction.ByKeyboard)
            {
                ShowNodeSelected(clickedNode);
            }
        }

        private void tvQuestionsTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The dragged TreeNode itself is the drag payload, which DragDrop reads back under the
            // TreeNode type name.
            this.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void tvQuestionsTree_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void tvQuestionsTree_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false)) {
                Point pt;
                TreeNode DestinationNode;
                pt = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
                DestinationNode = ((TreeView)sender).GetNodeAt(pt);
                TreeNode NewNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

                // A drop is accepted only on a node in the same tree and at the same level.
                // Answers must also share the parent, so answers are reordered only within their
                // own question, and a question cannot be dropped onto an answer.
                if (DestinationNode != null && DestinationNode.TreeView == NewNode.TreeView && DestinationNode.Level == NewNode.Level && (DestinationNode.Level == 0 || DestinationNode.Parent == NewNode.Parent))
                {
                    scenario.HasChanges = true;
                    StoreCurrentQuestion(); // the shown question and answer, before they move
                    // The clone is taken before the dragged node is removed, and it becomes the
                    // selection at the end.
                    TreeNode node = (TreeNode)NewNode.Clone();
                    int nodeLevel = DestinationNode.Level;
                    if (nodeLevel == 0)
                    {
                        // Both numbers are read from the labels before anything moves. For
                        // example, dragging question 2 onto question 5 calls MoveTo(2, 5), and 5
                        // becomes the current question.
                        short numOfQst = Convert.ToInt16(NewNode.Text.Substring(LABEL_QST_NODE.Length));
                        short newNumOfQst = Convert.ToInt16(DestinationNode.Text.Substring(LABEL_QST_NODE.Length));
                        scenario.MoveTo(numOfQst, newNumOfQst);
                        // Moving a question shifts the numbers of the others, so the whole tree is
                        // rebuilt instead of patched.
                        InitQuestionsTree();
                        scenario.Num = newNumOfQst;
                        ShowCurrentQuestion(); // else the spinner stores the question shown before into the moved one
                        nudQuestionNum.Value = newNumOfQst;
                        SetFocusToQuestionTree();
                    }
                    else if (nodeLevel == 1 && DestinationNode.Parent == NewNode.Parent)
                    {
                        short numOfAns = Convert.ToInt16(NewNode.Text.Substring(LABEL_ANS_NODE.Length));
                        short newNumOfAns = Convert.ToInt16(DestinationNode.Text.Substring(LABEL_ANS_NODE.Length));
                        short numOfQst = Convert.ToInt16(DestinationNode.Parent.Text.Substring(LABEL_QST_NODE.Length));
                        TreeNode parentNode = NewNode.Parent;
                        Question qst = scenario.Questions[numOfQst];
                        // After the answers are reordered, only this question's subtree is
                        // rebuilt, and the moved answer becomes current.
                        qst.MoveTo(numOfAns, newNumOfAns);
                        InitAnswersNode(parentNode, qst);
                        qst.Answer.Curr = newNumOfAns;
                        if (numOfQst == scenario.Num) ShowAnswer(qst, qst.Type, newNumOfAns); // as for the questions
                        nudAnswerNum.Value = newNumOfAns;
                        SetFocusToAnswerTree(parentNode, qst);
                    }
                    NewNode.Remove();
                    tvQuestionsTree.SelectedNode = node;

                }
            }
        }

        /// <summary>
        /// Returns the question for the selected node only when it is a question node. Answer nodes
        /// and no selection both return null.
        /// </summary>
        private Question GetSelectedQuestionFromTree()
        {
            TreeNode node = tvQuestionsTree.SelectedNode;
            if (node != null && node.Text.StartsWith(LABEL_QST_NODE))
            {
                short numOfQst = Convert.ToInt16(node.Text.Substring(LABEL_QST_NODE.Length));
                return scenario.Questions[numOfQst];
            }
            return null;
        }

        /// <summary>
        /// Inserts a new question at the selected question's position. The tree is rebuilt because
        /// the questions after it are renumbered, and the editor shows the new question at answer
        /// 1.
        /// </summary>
        private void InsertNewQuestionNode()
        {
            TreeNode node = tvQuestionsTree.SelectedNode;
            if (node == null) return;
            // The editor is saved before NewAt, so the shown question is not written into a slot
            // that has already shifted.
            StoreCurrentQuestion();
            if (node.Text.StartsWith(LABEL_QST_NODE))
            {
                short numOfQst = Convert.ToInt16(node.Text.Substring(LABEL_QST_NODE.Length));
                if (scenario.NewAt(numOfQst))
                {
                    InitQuestionsTree();
                    ShowQuestion(numOfQst, 1);
                    SetFocusToQuestionTree();
                    lbNumOfQst.Text = scenario.NumOfQuestions.ToString();
                }
            }
        }

        /// <summary>
        /// Creates a question with the default type and single-answer setting from the settings,
        /// gives it one answer item, adds its nodes and moves the spinner to the last position.
        /// </summary>
        private void AddNewQuestionNode(bool needUpdate)
        {
            StoreCurrentQuestion();
            Question newQuest = scenario.NewQuestion(settings.DefaultTypeOfQuest, settings.DefSingleAns);
            // The first answer item is created before the tree nodes, because AddNewQuestionToTree
            // adds answer node 1 only when Answer.Num() is 1.
            newQuest.NewAnswerItem();
            AddNewQuestionToTree(newQuest, needUpdate);
            nudQuestionNum.Value = scenario.Questions.Count;
            lbNumOfQst.Text = scenario.NumOfQuestions.ToString();
        }

        /// <summary>
        /// Copying does not change the scenario's questions, so the tree is left as is.
        /// </summary>
        private void CopyQuestionNode()
        {
            StoreCurrentQuestion();
            Question q = GetSelectedQuestionFromTree();
            if (q != null)
                scenario.Questions.Copy(q.Num);
        }

        /// <summary>
        /// After a successful cut, the same number is shown if a question still holds it. Otherwise
        /// the spinner moves to the new last question, as when the last one is cut.
        /// </summary>
        private void CutQuestionNode()
        {
            StoreCurrentQuestion();
            Question q = GetSelectedQuestionFromTree();
            if (q != null)
            {
                if (scenario.Cut(q.Num))
                {
                    InitQuestionsTree();
                    if (q.Num <= scenario.Questions.Count)
                    {
                        ShowQuestion(q.Num, 1);
                        SetFocusToQuestionTree();
                    }
                    else nudQuestionNum.Value = scenario.Questions.Count;
                    lbNumOfQst.Text = scenario.NumOfQuestions.ToString();
                }
            }
        }

        /// <summary>
        /// The paste goes to the selected question's number, and the tree is rebuilt because the
        /// following questions shift.
        /// </summary>
        private void PasteQuestionNode()
        {
            StoreCurrentQuestion();
            Question q = GetSelectedQuestionFromTree();
            if (q != null)
            {
                short pos = q.Num;
                if (scenario.Paste(pos))
                {
                    InitQuestionsTree();
                    ShowQuestion(pos, 1);
                    SetFocusToQuestionTree();
                    lbNumOfQst.Text = scenario.NumOfQuestions.ToString();
                }
            }
        }

        /// <summary>
        /// Deletes either a question or an answer, depending on which kind of node is selected, and
        /// then reselects something sensible.
        /// </summary>
        private void DeleteQuestionNode()
        {
            TreeNode node = tvQuestionsTree.SelectedNode;
            if (node == null) return;
            StoreCurrentQuestion();
            if (node.Text.StartsWith(LABEL_QST_NODE))
            {
                short numOfQst = Convert.ToInt16(node.Text.Substring(LABEL_QST_NODE.Length));
                if (scenario.Questions.Count == 1) return; // Non si può eliminare l'ultima domanda
                scenario.RemoveQuestion(numOfQst);

                lbNumOfQst.Text = scenario.NumOfQuestions.ToString();
                InitQuestionsTree();
                // For example, with 5 questions, deleting number 5 leaves 4, so 5 > 4 and the
                // spinner goes to 4. Deleting number 2 shows whichever question now has number 2.
                if (numOfQst <= scenario.Questions.Count)
                {
                    ShowQuestion(numOfQst, 1);
                    SetFocusToQuestionTree();
                }
                else nudQuestionNum.Value = scenario.Questions.Count;
            }
            else if (node.Text.StartsWith(LABEL_ANS_NODE))
            {
                TreeNode qstNode = node.Parent;

                short numOfAns = Convert.ToInt16(node.Text.Substring(LABEL_ANS_NODE.Length));
                short numOfQst = Convert.ToInt16(qstNode.Text.Substring(LABEL_QST_NODE.Length));
                Question qst = scenario.Questions[numOfQst];
                if (qst.Answer.Num() == 1) return; // Non si può eliminare l'ultima risposta.
                // A confirmation is asked only for multiple-choice questions, when the answer
                // being deleted is marked correct and either single-answer mode is on or
                // ExistOneRightAnswer returns true. Answering No leaves everything unchanged.
                if (qst.Type == QuestionType.QMAKE_MULTIANS)
                {
                    ChoiceAnswer ans = (ChoiceAnswer)qst.Answer;
                    ChoiceAnswerItem ansItem = ans.GetAnswer(numOfAns);
                    if (ansItem.Correct)
                    {
                        if (ans.SingleAns || (!ans.SingleAns && ans.ExistOneRightAnswer()))
                        {
                            if (DLG.ShowQueryYesNo(resourceManager.GetString("WARN_DELETING_CORRECT_ANS")) == DialogResult.No)
                                return;
                        }
                    }
                }
                qst.RemoveAnswer(numOfAns);
                // The answer labels are rebuilt so they stay 1..Num after the removal.
                InitAnswersNode(qstNode, qst);

                // If an answer now has the deleted number, it is selected and shown. If the last
                // answer was deleted, the spinner goes to the new last answer.
                TreeNode nodeAns = FindAnswerNode(qstNode, numOfAns);
                if (nodeAns != null)
                {
                    tvQuestionsTree.SelectedNode = nodeAns;
                    ShowAnswer(qst, qst.Type, numOfAns);
                }
                else nudAnswerNum.Value = qst.Answer.Num();
            }
        }

        /// <summary>
        /// Flips the include flag of the selected question and makes it the current one. The icon,
        /// the spinner and the editor are refreshed so they all show the new state.
        /// </summary>
        private void IncludeExcludeQuestionNode()
        {
            TreeNode node = tvQuestionsTree.SelectedNode;
            if (node == null) return;
            if (node.Text.StartsWith(LABEL_QST_NODE))
            {
                StoreCurrentQuestion();
                short numOfQst = Convert.ToInt16(node.Text.Substring(LABEL_QST_NODE.Length));
                scenario.Num = numOfQst;
                // scenario.Num was just set from the node, so this is the selected question and
                // not the one shown before.
                Question qst = scenario.Questions[(int)scenario.Num];
                bool include = qst.Include;
                qst.Include = !include;
                SetQuestionNodeIcon(node, qst);
                nudQuestionNum.Value = numOfQst;
                ShowCurrentQuestion();
            }
        }

        /// <summary>
        /// Opens the properties of the selected question, or of the answer set of the question that
        /// owns the selected answer node.
        /// </summary>
        private void PropertyQuestionNode()
        {
            TreeNode node = tvQuestionsTree.SelectedNode;
            if (node == null) return;
            StoreCurrentQuestion();
            if (node.Text.StartsWith(LABEL_QST_NODE))
            {
                short numOfQst = Convert.ToInt16(node.Text.Substring(LABEL_QST_NODE.Length));
                var qst = scenario.Questions[numOfQst];
                ShowQuestionProperty(qst);
            }
            else if (node.Text.StartsWith(LABEL_ANS_NODE))
            {
                TreeNode qstNode = node.Parent;

                short numOfAns = Convert.ToInt16(node.Text.Substring(LABEL_ANS_NODE.Length));
                short numOfQst = Convert.ToInt16(qstNode.Text.Substring(LABEL_QST_NODE.Length));
                var qst = scenario.Questions[numOfQst];
                var ans = qst.Answer;
                ShowAnswerProperty(qst, ans);
            }
        }

        /// <summary>
        /// Question nodes enable all question commands, except Delete when only one question is
        /// left. Answer nodes disable the question-only commands and enable Delete only when the
        /// question has more than one answer. This matches the early returns in DeleteQuestionNode.
        /// </summary>
        private void EnableContextMenuItems(TreeNode node)
        {
            if (node.Text.StartsWith(LABEL_QST_NODE))
            {
                this.menuItemInclExcl.Enabled = true;
                this.menuItemInclExclAll.Enabled = true;
                this.menuItemExpandCollapseAll.Enabled = true;
                this.menuItemCopy.Enabled = true;
                this.menuItemCut.Enabled = true;
                this.menuItemPaste.Enabled = true;
                this.menuItemInsertNew.Enabled = true;
                this.menuItemAddNew.Enabled = true;
                if (scenario.Questions.Count == 1)
                {
                    this.menuItemDelete.Enabled = false;
                }
                else this.menuItemDelete.Enabled = true;
            }
            else if (node.Text.StartsWith(LABEL_ANS_NODE))
            {
                short numOfQst = Convert.ToInt16(node.Parent.Text.Substring(LABEL_QST_NODE.Length));
                if (scenario.Questions[numOfQst].Answer.Num() == 1)
                {
                    this.menuItemDelete.Enabled = false;
                }
                else this.menuItemDelete.Enabled = true;
                this.menuItemInclExcl.Enabled = false;
                this.menuItemInclExclAll.Enabled = false;
                this.menuItemExpandCollapseAll.Enabled = false;
                this.menuItemCopy.Enabled = false;
                this.menuItemCut.Enabled = false;
                this.menuItemPaste.Enabled = false;
                this.menuItemInsertNew.Enabled = false;
                this.menuItemAddNew.Enabled = false;
            }
        }



        /// <summary>
        /// The menu acts on the selected node, so it is cancelled when nothing is selected.
        /// </summary>
        private void contextMenuStripForTree_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TreeNode node = tvQuestionsTree.SelectedNode;
            if (node != null)
            {
                EnableContextMenuItems(node);
            }
            else e.Cancel = true;
        }



        private void menuItemInsertNew_Click(object sender, EventArgs e)
        {
            InsertNewQuestionNode();
        }

        private void menuItemAddNew_Click(object sender, EventArgs e)
        {
            AddNewQuestionNode(true);
        }

        private void menuItemCopy_Click(object sender, EventArgs e)
        {
            CopyQuestionNode();
        }

        private void menuItemCut_Click(object sender, EventArgs e)
        {
            CutQuestionNode();
        }

        private void menuItemPaste_Click(object sender, EventArgs e)
        {
            PasteQuestionNode();
        }

        private void menuItemDelete_Click(object sender, EventArgs e)
        {
            DeleteQuestionNode();
        }

        private void menuItemInclExcl_Click(object sender, EventArgs e)
        {
            IncludeExcludeQuestionNode();
        }

        /// <summary>
        /// Rebuilding the tree is enough to refresh the icons, because the include state changes
        /// for all questions at once.
        /// </summary>
        private void menuItemInclExclAll_Click(object sender, EventArgs e)
        {
            if (scenario != null) {
                scenario.IncludeOrExcludeAllQuestions();
                InitQuestionsTree();
                SetFocusToQuestionTree(); // the tree's commands act on the selected node
            }
        }

        private void menuItemProperty_Click(object sender, EventArgs e)
        {
            PropertyQuestionNode();
        }

        /// <summary>
        /// The toggle relies on questionsTreeCollapsed, which the tab handler resets to true each
        /// time the tree is rebuilt.
        /// </summary>
        private void menuItemExpandCollapseAll_Click(object sender, EventArgs e)
        {
            if (questionsTreeCollapsed)
            {
                tvQuestionsTree.ExpandAll();
                questionsTreeCollapsed = false;
            }
            else
            {
                tvQuestionsTree.CollapseAll();
                questionsTreeCollapsed = true;
            }
        }

        private void tvQuestionsTree_MouseUp(object sender, MouseEventArgs e)
        {
            // A right click does not change the TreeView selection by itself, so the node under
            // the pointer is selected here so the menu commands act on it. Clicking empty space
            // clears the selection and hides the menu.
            if (e.Button == MouseButtons.Right)
            {
                Point pt = new Point(e.X, e.Y);
                TreeNode t = tvQuestionsTree.GetNodeAt(pt);
                if (t != null)
                {
                    tvQuestionsTree.SelectedNode = t;
                    EnableContextMenuItems(t);
                }
                else
                {
                    tvQuestionsTree.SelectedNode = null;
                    contextMenuStripForTree.Hide();
                }
            }
        }

        private void toolStripBtnNewQuestion_Click(object sender, EventArgs e)
        {
            AddNewQuestionNode(true);
        }

        private void toolStripBtnDeleteQuestion_Click(object sender, EventArgs e)
        {
            DeleteQuestionNode();
        }

        private void toolStripBtnProperty_Click(object sender, EventArgs e)
        {
            PropertyQuestionNode();
        }

        private void toolStripBtnInclExclQuestion_Click(object sender, EventArgs e)
        {
            IncludeExcludeQuestionNode();
        }





        /// <summary>
        /// Loads the icon of every custom question's type into the image list under the type's
        /// name. An image that fails to decode is logged and skipped, so one bad icon does not stop
        /// the tree from being built.
        /// </summary>
        private void InitCustomIcons()
        {
            foreach (Question qst in scenario.Questions)
            {
                if (qst.Type == QuestionType.QMAKE_CUSTOMQST)
                {
                    CustomAnswer ans = (CustomAnswer)qst.Answer;
                    CustomQuestionType cqt = scenario.CustomQst.Find(ans.Name);
                    if (cqt != null && cqt.IconData != null)
                    {
                        try
                        {
                            treeQstImageList.Images.Add(cqt.Name, Utility.ByteArrayToImage(cqt.IconData));
                        }
                        catch (Exception e)
                        {
                            LOGS.WriteError(e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Brings the keyed icons in line with the current custom types. An existing image is
        /// replaced by key or a new one is added, and a type that no longer has an icon has its
        /// image removed and its nodes switched to image 11.
        /// </summary>
        private void UpdateCustomIcons()
        {
            foreach (Question qst in scenario.Questions)
            {
                if (qst.Type == QuestionType.QMAKE_CUSTOMQST)
                {
                    TreeNode qstNode = FindQuestionNode((int)qst.Num);
                    CustomAnswer ans = (CustomAnswer)qst.Answer;
                    CustomQuestionType cqt = scenario.CustomQst.Find(ans.Name);
                    if (cqt != null)
                    {
                        if (cqt.IconData != null)
                        {
                            int i = treeQstImageList.Images.IndexOfKey(cqt.Name);
                            if (i >= 0)
                            {
                                treeQstImageList.Images[i] = Utility.ByteArrayToImage(cqt.IconData);
                            }
                            else
                            {
                                treeQstImageList.Images.Add(cqt.Name, Utility.ByteArrayToImage(cqt.IconData));
                            }
                            // Only included questions get the new icon, so excluded ones keep
                            // image 2.
                            if (qst.Include)
                            {
                                qstNode.ImageKey = cqt.Name;
                                qstNode.SelectedImageKey = cqt.Name;
                            }
                        }
                        else
                        {
                            treeQstImageList.Images.RemoveByKey(cqt.Name);
                            if (qst.Include)
                            {
                                qstNode.ImageIndex = 11;
                                qstNode.SelectedImageIndex = 11;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the category tree: one root per category with image 10, and its questions as
        /// children with their type icons. The first category ends up selected.
        /// </summary>
        private void InitCategoriesTree()
        {
            tvCategoriesTree.BeginUpdate();
            tvCategoriesTree.Nodes.Clear();
            string catNodeName;
            TreeNode prevNode = null;
            TreeNode node = null;
            foreach (Category category in scenario.Categories.Items)
            {
                catNodeName = category.Name;
                node = tvCategoriesTree.Nodes.Add(catNodeName);
                node.ImageIndex = 10;
                node.SelectedImageIndex = 10;
                
                InitQuestionsCategoryNode(node, category);
                if (prevNode == null) prevNode = node;
            }
            tvCategoriesTree.SelectedNode = prevNode;
            tvCategoriesTree.Focus();
            tvCategoriesTree.EndUpdate();
        }

        private void InitQuestionsCategoryNode(TreeNode parentNode, Category category)
        {
            TreeNode node = null;
            parentNode.Nodes.Clear();
            string qstNodeName;

            // The children use the same prefix-and-number labels as the question tree, so the
            // question numbers can be parsed from either tree.
            foreach (Question q in scenario.GetQuestsInCategory(category.Name))
            {
                qstNodeName = LABEL_QST_NODE + q.Num.ToString();
                node = parentNode.Nodes.Add(qstNodeName);
                SetQuestionTypeTreeNodeIcon(node, q, q.SingleRightAnswer);
            }
        }

        /// <summary>
        /// Appends the newest question under its category node, using the question count as its
        /// number as AddQuestionToTree does. The node gets image 0 until the caller sets its type
        /// icon.
        /// </summary>
        private TreeNode AddQuestionToCategoryTree(string categoryName, bool needUpdate)
        {
            TreeNode catNode = FindCategoryNode(categoryName);
            if (needUpdate) tvCategoriesTree.BeginUpdate();
            String qstNodeName = LABEL_QST_NODE + scenario.NumOfQuestions.ToString();

            TreeNode qstNode = catNode.Nodes.Add(qstNodeName);
            qstNode.ImageIndex = 0;
            qstNode.SelectedImageIndex = 0;
            tvCategoriesTree.SelectedNode = qstNode;
            tvCategoriesTree.Focus();
            if (needUpdate) tvCategoriesTree.EndUpdate();
            return qstNode;
        }

        /// <summary>
        /// Category nodes are matched by exact, case-sensitive label text, and the first match
        /// wins.
        /// </summary>
        private TreeNode FindCategoryNode(string name)
        {
            foreach (TreeNode node in tvCategoriesTree.Nodes)
            {
                if (node.Text.Equals(name))
                    return node;
            }
            return null;
        }

        private void SetFocusToCategoryNode(string name)
        {
            var node = FindCategoryNode(name);
            if (node != null)
            {
                tvCategoriesTree.SelectedNode = node;
                tvCategoriesTree.Focus();
            }
        }

        private void newCategoryMenuItem_Click(object sender, EventArgs e)
        {
            NewCategory();
        }

        private void deleteCategoryMenuItem_Click(object sender, EventArgs e)
        {
            DeleteCategory();
        }

        private void editCategoryMenuItem_Click(object sender, EventArgs e)
        {
            EditCategory();
        }
    }


}
