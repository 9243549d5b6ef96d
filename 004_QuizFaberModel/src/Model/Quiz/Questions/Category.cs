using System;
namespace QuizFaber.Model.Questions
{
    /// <summary>
    /// Classe che modella quiz.categorie.categoria
    /// </summary>
    public class Category : ICloneable
    {
        public static string STANDARD_CAT = "Standard";

        public string Name { get; set; }
        public string Description { get; set; }

        public int MaxQuestForQuiz { get; set; }
        //if true extract a subset of questions into categoria else all of them are red
        public bool IsRandom { get; set; }

        public Category(string aName)
        {
            Name = aName;
            Description = "";
            // A default cap of 9999 questions per quiz, with IsRandom off, keeps every question in
            // the category.
            MaxQuestForQuiz = 9999;
            IsRandom = false;
        }
        public Category()
            : this("")
        { }

        public bool IsValid()
        {
            return !String.IsNullOrEmpty(this.Name);
        }
        public object Clone()
        {
            // Shallow copy, since the fields are strings, ints and a bool.
            return MemberwiseClone();
        }

    }
}
