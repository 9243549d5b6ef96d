// Stand-in for Khendys.Controls.ExRichTextBox (the extended RichTextBox of the
// CodeProject library "Khendys.Controls"), which no package registry serves.
// Only the members that the built code calls beyond RichTextBox are here.
using System.Windows.Forms;

namespace Khendys.Controls
{
    public class ExRichTextBox : RichTextBox
    {
        /// <summary>
        /// Deletes the selected text (as the Delete key does).
        /// </summary>
        public void Delete()
        {
            if (SelectionLength > 0)
            {
                SelectedText = "";
            }
        }
    }
}
