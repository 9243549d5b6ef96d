/*
 * Drives two tree views on the main form. In the category tree, top-level nodes are categories and
 * their children are question nodes, labelled LABEL_QST_NODE followed by the question number. In
 * the slides tree, each top-level node is a slide with a single question child. Selecting a
 * question node in either tree moves nudQuestionNum to that question. Toolbar buttons and
 * context-menu items call the New, Delete and Edit methods, which open CategoryDlg or SlideDlg,
 * change the scenario, set scenario.HasChanges and rebuild or patch the tree. Drag and drop moves
 * a question to another category, or moves a slide relative to another slide.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using QuizFaber.Utils;
using System.Collections.Generic;
using QuizFaber.Properties;
using QuizFaber.Model.Questions;
using Khendys.Controls;
using QuizFaber.GUI;
using QuizFaber.Model;

namespace QuizFaber
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Flips between ExpandAll and CollapseAll; categoriesTreeCollapsed records the last toggle
        /// rather than reading the tree's current state.
        /// </summary>
        private void ExpandCollapseCategoryMenuItem_Click(object sender, EventArgs e)
        {
            if(categoriesTreeCollapsed == true)
            {
                tvCategoriesTree.ExpandAll();
                categoriesTreeCollapsed = false;
            }
            else
            {
                tvCategoriesTree.CollapseAll();
                categoriesTreeCollapsed = true;
            }
        }

        /// <summary>
        /// The menu is cancelled when nothing is selected or the selection is a question node, so
        /// it only appears for category nodes.
        /// </summary>
        private void contextMenuStripForCategoryTree_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TreeNode nodeSel = tvCategoriesTree.SelectedNode;

            if (nodeSel != null && !nodeSel.Text.StartsWith(LABEL_QST_NODE))
            {
                EnableTreeCategoryContextMenuItems(nodeSel);
            }
            else
            {
                e.Cancel = true;
                return;
            }

        }
        private void EnableTreeCategoryContextMenuItems(TreeNode node)
        {
            int nCategories = scenario.Categories.Items.Count;

            newCategoryMenuItem.Enabled = true;
            // Delete is offered only for a category without question children, and never for the
            // last remaining category. For example, with two categories the empty one can be
            // deleted but the other cannot; with one category, neither can. DeleteCategory repeats
            // this check.
            deleteCategoryMenuItem.Enabled = (node.Nodes.Count == 0) && (nCategories > 1);
            editCategoryMenuItem.Enabled = true;
        }
        /// <summary>
        /// A right click first selects the node under the cursor, so the Opening handler and the
        /// menu actions work on that node. A click on empty space or on a question node clears the
        /// selection and hides the menu.
        /// </summary>
        private void tvCategoriesTree_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point p = new Point(e.X, e.Y);
                TreeNode node = tvCategoriesTree.GetNodeAt(p);
                if (node != null && !node.Text.StartsWith(LABEL_QST_NODE))
                {
                    // Select the node the user has clicked.
                    // The node appears selected until the menu is displayed on the screen.
                    tvCategoriesTree.SelectedNode = node;

                    EnableTreeCategoryContextMenuItems(node);
                }
                else
                {
                    tvCategoriesTree.SelectedNode = null;
                    contextMenuStripForCategoryTree.Hide();
                }

            }
        }
        private void toolStripBtnNewCategory_Click(object sender, EventArgs e)
        {
            NewCategory();
        }

        private void toolStripBtnDeleteCategory_Click(object sender, EventArgs e)
        {
            DeleteCategory();
        }

        private void toolStripBtnModifyCategory_Click(object sender, EventArgs e)
        {
            EditCategory();
        }
        /// <summary>
        /// The dialog fills the new Category object in place. AddCategory returning false is
        /// reported as a duplicate name; on success the tree is rebuilt and focus moves to the new
        /// node.
        /// </summary>
        private void NewCategory()
        {
            Category cat = new Category();
            CategoryDlg categoryDlg = new CategoryDlg();
            categoryDlg.Init(cat);
            if (categoryDlg.ShowDialog() == DialogResult.OK)
            {
                if(this.scenario.AddCategory(cat))
                {
                    InitCategoriesTree();
                    SetFocusToCategoryNode(cat.Name);
                    this.scenario.HasChanges = true;
                }
                else
                {
                    DLG.ShowError(string.Format(resourceManager.GetString("ERR_CATEGORY_ALREADY_EXIST"), cat.Name));
                }
            }
        }
        private void DeleteCategory()
        {
            TreeNode node = tvCategoriesTree.SelectedNode;

            if (node == null) return;

            int nCategories = scenario.Categories.Items.Count;
            // Besides the menu rule (no children, not the last category), this also requires a
            // top-level node, because the toolbar button can be pressed while a question node is
            // selected.
            if (node.Level == 0 && node.Nodes.Count == 0 && nCategories > 1)
            {
                string categoryName = node.Text;
                if (this.scenario.RemoveCategory(categoryName))
                {
                    InitCategoriesTree();
                    this.scenario.HasChanges = true;
                }
            }
        }
        /// <summary>
        /// The dialog edits the scenario's category object directly. On OK only the node text is
        /// refreshed, without rebuilding the tree, so the node keeps its question children.
        /// </summary>
        private void EditCategory()
        {
            TreeNode node = tvCategoriesTree.SelectedNode;

            if (node == null) return;
            if (node.Level == 0)
            {
                string categoryName = node.Text;
                Category category = this.scenario.FindCategory(categoryName);
                CategoryDlg categoryDlg = new CategoryDlg();
                categoryDlg.Init(category);
                if (categoryDlg.ShowDialog() == DialogResult.OK)
                {
                    node.Text = category.Name;
                    this.scenario.HasChanges = true;
                }
            }
        }
        private void tvCategoriesTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            ShowNodeCategorySelected(node);
        }

        /// <summary>
        /// The question number is the text after the LABEL_QST_NODE prefix, parsed as a short; a
        /// label ending in "7" moves the spinner to question 7. Convert.ToInt16 throws if that
        /// suffix is not numeric.
        /// </summary>
        private void ShowNodeCategorySelected(TreeNode node)
        {
            string key = node.Text;
            if (key.StartsWith(LABEL_QST_NODE))
            {
                short numOfQuestion = Convert.ToInt16(key.Substring(LABEL_QST_NODE.Length));
                nudQuestionNum.Value = numOfQuestion;
            }
        }

        /// <summary>
        /// Mouse selection is already handled by NodeMouseClick, so this handler reacts only to
        /// keyboard navigation; otherwise a click would update the spinner twice.
        /// </summary>
        private void tvCategoriesTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            if(e.Action == TreeViewAction.ByKeyboard)
            {
                ShowNodeCategorySelected(node);
            }

        }

        /// <summary>
        /// Searches only the direct children of the named category node for an exact label match;
        /// returns null if either the category or the question node is missing.
        /// </summary>
        private TreeNode FindQuestionNode(string categoryName, int numOfQst)
        {
            TreeNode treeNode = FindCategoryNode(categoryName);
            if(treeNode != null)
            {
                foreach(TreeNode n in treeNode.Nodes)
                {
                    if(n.Text.Equals(LABEL_QST_NODE + numOfQst.ToString()))
                    {
                        return n;
                    }
                }
            }
            
            return null;
        }
        /// <summary>
        /// Accepts only a TreeNode dragged within the same tree, and only a question node (level 1)
        /// as the source. Dropping on a question of another category, or on a different category
        /// node, sets destCategoryName. Dropping within the same category leaves it null and
        /// nothing changes. For example, question 3 of category A dropped on question 5 of category
        /// B gets CategoryName "B"; the tree is rebuilt and question 3's node under B is selected.
        /// </summary>
        private void tvCategoriesTree_DragDrop(object sender, DragEventArgs e)
        {
            // Check that there is a TreeNode being dragged.   
            if (!e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                return;
            }

            Point point = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            TreeNode dstNode = ((TreeView)sender).GetNodeAt(point);
            TreeNode srcNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

            if (dstNode == null) return;
            if (dstNode.TreeView != srcNode.TreeView) return;
            if (srcNode.Level != 1) return;

            string key = srcNode.Text;
            short srcNumOfQuestion = Convert.ToInt16(key.Substring(LABEL_QST_NODE.Length));
            // scenario.Questions is indexed by the question number parsed from the node label.
            Question srcQuestion = scenario.Questions[srcNumOfQuestion];

            string destCategoryName = null;
            if (dstNode.Level == 1)
            {
                key = dstNode.Text;
                short dstNumOfQuestion = Convert.ToInt16(key.Substring(LABEL_QST_NODE.Length));
                Question dstQuestion = scenario.Questions[dstNumOfQuestion];
                if (dstQuestion.CategoryName != srcQuestion.CategoryName)
                    destCategoryName = dstQuestion.CategoryName;
            }
            else if(dstNode.Level == 0 && dstNode.Text != srcQuestion.CategoryName)
            {
                destCategoryName = dstNode.Text;
            }

            if(destCategoryName != null)
            {
                srcQuestion.CategoryName = destCategoryName;
                scenario.HasChanges = true;
                // The whole tree is rebuilt because the question's node has to move under another
                // parent; the moved node is then found again by category and number.
                InitCategoriesTree();
                TreeNode nodeToSelect = FindQuestionNode(destCategoryName, srcNumOfQuestion);
                if(nodeToSelect != null)
                {
                    tvCategoriesTree.SelectedNode = nodeToSelect;
                    tvCategoriesTree.Focus();
                }
            }
            return;
        }

        private void tvCategoriesTree_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag over the tree is shown as a move; the filtering happens in DragDrop.
            e.Effect = DragDropEffects.Move;
        }

        private void tvCategoriesTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The dragged TreeNode itself is the drag data, and DragDrop reads it back by the type
            // name "System.Windows.Forms.TreeNode".
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// Rebuilds the tree from the scenario: one top-level node per slide of each question, in
        /// question order, each with that question as its only child. The first slide node is
        /// selected; if there are no slides, the selection becomes null. BeginUpdate and EndUpdate
        /// keep the tree from redrawing during the rebuild.
        /// </summary>
        private void InitSlidesTree()
        {
            tvSlidesTree.BeginUpdate();
            tvSlidesTree.Nodes.Clear();
            TreeNode nodeOnFocus = null;
            TreeNode slideNode;

            foreach (Question question in scenario.Questions)
            {
                foreach(Slide slide in question.QuestionSlides.Items)
                {
                    slideNode = AddSlidesTreeNode(slide.Name);
                    // Memorizzo il primo nodo che sarà quello da mettere in focus
                    if (nodeOnFocus == null) nodeOnFocus = slideNode;
                    AddSlidesTreeQstNode(slideNode, question);
                }
            }

            tvSlidesTree.SelectedNode = nodeOnFocus;
            tvSlidesTree.Focus();
            tvSlidesTree.EndUpdate();
        }
        private TreeNode AddSlidesTreeNode(string name)
        {
            TreeNode node = tvSlidesTree.Nodes.Add(name);
            node.ImageIndex = 12;
            // Slide nodes show the same icon whether or not they are selected.
            node.SelectedImageIndex = 12;
            return node;
        }
        private void AddSlidesTreeQstNode(TreeNode slideNode, Question qst)
        {
            // This label is what the Delete, Edit and selection handlers later parse to recover
            // the question number.
            string nodeName = LABEL_QST_NODE + qst.Num.ToString();
            TreeNode questionNode = slideNode.Nodes.Add(nodeName);
            SetQuestionTypeTreeNodeIcon(questionNode, qst, qst.SingleRightAnswer);
        }
        /// <summary>
        /// Only top-level nodes are searched, so this finds slides but never their question
        /// children; the first exact name match wins.
        /// </summary>
        private TreeNode FindNodeInSlidesTree(string name)
        {
            foreach (TreeNode node in tvSlidesTree.Nodes)
            {
                if (node.Text.Equals(name)) return node;
            }
            return null;
        }

        private void SetFocusToSlideNode(string name)
        {
            TreeNode nodeToSelect = FindNodeInSlidesTree(name);
            if(nodeToSelect != null)
            {
                tvSlidesTree.SelectedNode = nodeToSelect;
                tvSlidesTree.Focus();
            }
        }
        private void toolStripNewSlide_Click(object sender, EventArgs e)
        {
            NewSlide();
        }

        private void toolStripDeleteSlide_Click(object sender, EventArgs e)
        {
            DeleteSlide();
        }

        private void toolStripEditSlide_Click(object sender, EventArgs e)
        {
            EditSlide();
        }
        private void newSlideMenuItem_Click(object sender, EventArgs e)
        {
            NewSlide();
        }
        private void editSlideMenuItem_Click(object sender, EventArgs e)
        {
            EditSlide();
        }


        private void deleteSlideMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSlide();
        }
        /// <summary>
        /// Same toggle as the category tree, tracked separately by slidesTreeCollapsed.
        /// </summary>
        private void ExpandCollapseSlideMenuItem_Click(object sender, EventArgs e)
        {
            if (slidesTreeCollapsed == true)
            {
                tvSlidesTree.ExpandAll();
                slidesTreeCollapsed = false;
            }
            else
            {
                tvSlidesTree.CollapseAll();
                slidesTreeCollapsed = true;
            }
        }

        /// <summary>
        /// As with categories, the menu opens only for a selected slide node, never for a question
        /// node.
        /// </summary>
        private void contextMenuStripForSlideTree_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TreeNode nodeSel = tvSlidesTree.SelectedNode;

            if (nodeSel != null && !nodeSel.Text.StartsWith(LABEL_QST_NODE))
            {
                EnableTreeSlideContextMenuItems(nodeSel);
            }
            else
            {
                e.Cancel = true;
                return;
            }

        }
        /// <summary>
        /// Unlike the category menu, no condition limits the slide items: all three are always
        /// enabled.
        /// </summary>
        private void EnableTreeSlideContextMenuItems(TreeNode node)
        {
            newSlideMenuItem.Enabled = true;
            deleteSlideMenuItem.Enabled = true;
            editSlideMenuItem.Enabled = true;
        }

        /// <summary>
        /// Same right-click selection rule as the category tree, applied to slide nodes.
        /// </summary>
        private void tvSlidesTree_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point p = new Point(e.X, e.Y);
                TreeNode node = tvSlidesTree.GetNodeAt(p);
                if (node != null && !node.Text.StartsWith(LABEL_QST_NODE))
                {
                    // Select the node the user has clicked.
                    // The node appears selected until the menu is displayed on the screen.
                    tvSlidesTree.SelectedNode = node;

                    EnableTreeSlideContextMenuItems(node);
                }
                else
                {
                    tvSlidesTree.SelectedNode = null;
                    contextMenuStripForSlideTree.Hide();
                }

            }
        }

        /// <summary>
        /// The dialog starts from the current question (scenario.Num), but the user may pick
        /// another one; the slide goes to the question returned in slideDlg.QstNum. If AddSlide
        /// accepts it, a node is appended to the tree without a full rebuild and receives its
        /// question child.
        /// </summary>
        private void NewSlide()
        {
            Question question = this.scenario.Questions[scenario.Num];
            if (question != null)
            {
                Slide slide = new Slide();
                SlideDlg slideDlg = new SlideDlg();
                slideDlg.Init(settings, slide, scenario.NumOfQuestions, scenario.GetSlidesName, question.Num);
                if (slideDlg.ShowDialog() == DialogResult.OK)
                {
                    int qstNum = slideDlg.QstNum;
                    question = this.scenario.Questions[qstNum];
                    if (question.QuestionSlides.AddSlide(slide))
                    {
                        TreeNode slideNode = AddSlidesTreeNode(slide.Name);
                        SetFocusToSlideNode(slide.Name);
                        this.scenario.HasChanges = true;
                        AddSlidesTreeQstNode(slideNode, question);
                    }
                }
            }

        }
        private void DeleteSlide()
        {
            TreeNode node = tvSlidesTree.SelectedNode;

            if (node == null) return;
            // Only slide nodes are handled; the owning question is read from the slide node's
            // first child, which InitSlidesTree and NewSlide always create.
            if (node.Level == 0)
            {
                string slideName = node.Text;
                TreeNode qstNode = node.Nodes[0];
                short qstNum = Convert.ToInt16(qstNode.Text.Substring(LABEL_QST_NODE.Length));
                Question question = this.scenario.Questions[qstNum];

                if (question.QuestionSlides.RemoveSlide(slideName))
                {
                    // The tree is rebuilt only when RemoveSlide reports success, so a failed
                    // removal leaves the tree unchanged.
                    InitSlidesTree();
                    this.scenario.HasChanges = true;
                }
            }

        }
        /// <summary>
        /// The dialog edits the slide in place, and the node text takes its possibly new name. If
        /// the dialog picked a different question, the slide is removed from the old question's
        /// list and added to the new one. The node's question child is then replaced, not the whole
        /// tree.
        /// </summary>
        private void EditSlide()
        {
            TreeNode node = tvSlidesTree.SelectedNode;

            if (node == null) return;
            if (node.Level == 0)
            {
                string slideName = node.Text;
                TreeNode qstNode = node.Nodes[0];
                short qstNum = Convert.ToInt16(qstNode.Text.Substring(LABEL_QST_NODE.Length));
                Question question = this.scenario.Questions[qstNum];

                Slide slide = question.QuestionSlides.Find(slideName);
                if(slide != null)
                {
                    SlideDlg slideDlg = new SlideDlg();
                    slideDlg.Init(settings, slide, scenario.NumOfQuestions, scenario.GetSlidesName, question.Num);
                    if (slideDlg.ShowDialog() == DialogResult.OK)
                    {
                        node.Text = slide.Name;
                        this.scenario.HasChanges = true;
                        int newQstNum = slideDlg.QstNum;
                        if (qstNum != newQstNum)
                        {
                            Question newQuestion = this.scenario.Questions[newQstNum];
                            question.QuestionSlides.RemoveSlide(slide.Name);
                            newQuestion.QuestionSlides.AddSlide(slide);
                            qstNode.Remove();
                            AddSlidesTreeQstNode(node, newQuestion);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Keyboard-only for the same reason as the category tree: mouse clicks go through
        /// NodeMouseClick.
        /// </summary>
        private void tvSlidesTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;

            if(e.Action == TreeViewAction.ByKeyboard)
            {
                ShowNodeSlideSelected(node);
            }
        }

        private void tvSlidesTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            ShowNodeSlideSelected(node);
        }
        /// <summary>
        /// A question node moves the spinner and disables the slide toolbar; a slide node enables
        /// the toolbar again, because its actions need a slide node selected.
        /// </summary>
        private void ShowNodeSlideSelected(TreeNode node)
        {
            string key = node.Text;
            if (key.StartsWith(LABEL_QST_NODE))
            {
                short numOfQuestion = Convert.ToInt16(key.Substring(LABEL_QST_NODE.Length));
                nudQuestionNum.Value = numOfQuestion;
                toolStripSlide.Enabled = false;
            }
            else
            {
                toolStripSlide.Enabled = true;
            }
        }
        private void tvSlidesTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void tvSlidesTree_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Only drops within the same tree and between nodes of the same level pass the checks. Any
        /// accepted drop sets HasChanges, but only slide-onto-slide drops move anything.
        /// </summary>
        private void tvSlidesTree_DragDrop(object sender, DragEventArgs e)
        {
            // Check that there is a TreeNode being dragged.   
            if (!e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                return;
            }

            Point point = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            TreeNode dstNode = ((TreeView)sender).GetNodeAt(point);
            TreeNode srcNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

            if (dstNode == null) return;
            if (dstNode.TreeView != srcNode.TreeView) return;
            // source and destination have the same level: 0 (Slide) or 1 (Question)
            if (dstNode.Level != srcNode.Level) return;

            this.scenario.HasChanges = true;

            TreeNode clonedNode = (TreeNode)srcNode.Clone();

            if (dstNode.Level == 0)
            {
                string srcSlideName = srcNode.Text;
                string dstSlideName = dstNode.Text;
                // The scenario moves the slide by source and destination names. On success the
                // tree is rebuilt from the new order and the moved slide is selected again by
                // name.
                if (this.scenario.MoveSlideTo(srcSlideName, dstSlideName))
                {
                    InitSlidesTree();
                    SetFocusToSlideNode(srcSlideName);
                }
            }
            return;
        }
    }
}
