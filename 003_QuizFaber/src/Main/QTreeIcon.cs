namespace QuizFaber
{
    /// <summary>
    /// Indici delle immagini dell'albero delle domande (treeQstImageList della finestra principale).
    /// </summary>
    public enum QTreeIcon
    {
        /// <summary>tree_ans_right.png: risposta corretta</summary>
        AnswerIconRow = 8,
        /// <summary>tree_ans_wrong.png: risposta sbagliata</summary>
        AnswerDelIconRow = 9
    }
}
