using System;
using System.Collections.Generic;

namespace QuizFaber.Model.Questions
{
    /// <summary>
    /// Elenco dei tipi di domanda custom definiti nel quiz
    /// </summary>
    public class CustomQuestions : ICloneable
    {
        public List<CustomQuestionType> Items { get; set; }

        public CustomQuestions()
        {
            this.Items = new List<CustomQuestionType>();
        }

        /// <summary>
        /// Cancella tutto
        /// </summary>
        public void Clear()
        {
            this.Items.Clear();
        }

        /// <summary>
        /// Restituisce il tipo di domanda custom corrispondente al nome
        /// </summary>
        /// <param name="name">nome del tipo da cercare</param>
        /// <returns>il tipo trovato, altrimenti null</returns>
        public CustomQuestionType Find(string name)
        {
            foreach (CustomQuestionType customType in this.Items)
            {
                if (customType.Name.Equals(name))
                    return customType;
            }
            return null;
        }

        /// <summary>
        /// Verifica se esiste il tipo di domanda custom
        /// </summary>
        /// <param name="name">nome del tipo da cercare</param>
        /// <returns>vero se il tipo esiste</returns>
        public bool Exist(string name)
        {
            return Find(name) != null;
        }

        /// <summary>
        /// Aggiunge un tipo di domanda custom in fondo all'elenco
        /// </summary>
        public void AddCustomQuestion(CustomQuestionType customType)
        {
            this.Items.Add(customType);
        }

        /// <summary>
        /// Nomi dei file javascript da includere nella pagina di una domanda del tipo indicato
        /// </summary>
        /// <param name="name">nome del tipo di domanda custom</param>
        public List<string> GetScripts(string name)
        {
            List<string> fileNames = new List<string>();
            CustomQuestionType customType = Find(name);
            if (customType != null)
            {
                foreach (CustomHeadTag tag in customType.JsItems.Items)
                    fileNames.Add(tag.FileName);
            }
            return fileNames;
        }

        /// <summary>
        /// Nomi dei file CSS da includere nella pagina di una domanda del tipo indicato
        /// </summary>
        /// <param name="name">nome del tipo di domanda custom</param>
        public List<string> GetStyles(string name)
        {
            List<string> fileNames = new List<string>();
            CustomQuestionType customType = Find(name);
            if (customType != null)
            {
                foreach (CustomHeadTag tag in customType.CssItems.Items)
                    fileNames.Add(tag.FileName);
            }
            return fileNames;
        }

        public object Clone()
        {
            CustomQuestions clone = new CustomQuestions();
            foreach (CustomQuestionType customType in this.Items)
            {
                clone.Items.Add((CustomQuestionType)customType.Clone());
            }
            return clone;
        }
    }
}
