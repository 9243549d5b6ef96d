using System;

namespace QuizFaber.GUI.Results
{
    /// <summary>
    /// Delegate to set a label text.
    /// </summary>
    public delegate void SetLabelDelegate(string text);
}
