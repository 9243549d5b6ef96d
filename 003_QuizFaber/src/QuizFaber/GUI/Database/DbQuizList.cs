using System;
using System.Windows.Forms;

using QuizFaber_Database;
using QuizFaber_Database.Dataset;

namespace QuizFaber.GUI.Database
{
    /// <summary>
    /// Elenco dei quiz del database nei dialoghi del menu Database (colonne: ID, titolo, nome del quiz,
    /// domande, creato, modificato) e descrizione del database a cui i dialoghi si rivolgono
    /// </summary>
    internal static class DbQuizList
    {
        /// <summary>
        /// Riempie l'elenco con i quiz; il Tag di ogni voce e' l'ID del quiz
        /// </summary>
        public static void Fill(ListView list, QuizDB.QuizzesRow[] quizzes)
        {
            list.BeginUpdate();
            list.Items.Clear();
            foreach (QuizDB.QuizzesRow quiz in quizzes)
            {
                ListViewItem item = new ListViewItem(new string[] { quiz.QZ_ID.ToString(), quiz.Title, quiz.Quizname,
                    quiz.NumQuestions.ToString(), quiz.DateCreated.ToString("g"), quiz.DateModified.ToString("g") });
                item.Tag = quiz.QZ_ID;
                list.Items.Add(item);
            }
            list.EndUpdate();
        }

        /// <summary>
        /// Il database: il suo file, oppure utente@server:porta/database
        /// </summary>
        public static string Describe(ServerDatabaseParameters dbParams)
        {
            return dbParams.IsFile ? dbParams.DbFileName
                : String.Format("{0}@{1}:{2}/{3}", dbParams.UserName, dbParams.Host, dbParams.Port, dbParams.DbName);
        }
    }
}
