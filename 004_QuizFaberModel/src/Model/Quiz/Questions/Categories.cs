using System;
using System.Collections.Generic;
namespace QuizFaber.Model.Questions
{
    /// <summary>
    /// classe che modella quiz.categorie
    /// </summary>
    public class Categories : ICloneable
    {
        public List<Category> Items { get; set; }
        //-----------------------------
        public Categories()
        {
            // A new collection always starts with the Standard category.
            this.Items = new List<Category>();
            this.Items.Add(new Category(Category.STANDARD_CAT)); //Standard
        }
        public Categories(Categories other)
        {
            // Items start empty so Clone can add copies without a duplicate Standard.
            this.Items = new List<Category>();
        }
        //-----------------------------

        /// <summary>
        /// Numero delle categorie attualmente memorizzate
        /// </summary>
        /// <returns>numero categorie</returns>
        public int Num() { return this.Items.Count; }

        /// <summary>
        /// Cancella tutto
        /// </summary>
        public void Clear()
        {
            this.Items.Clear();
            // Clear keeps the Standard category.
            this.Items.Add(new Category(Category.STANDARD_CAT)); //Standard
        }

        public Category First()
        {
            if (Items.Count >= 1)
                return Items[0];
            return null;
        }

        /// <summary>
        /// Restituisce la categoria corrispondente al nome
        /// </summary>
        /// <param name="name">categoria da cercare</param>
        public Category Find(string name)
        {
            foreach (Category cat in this.Items)
            {
                // Name lookup ignores case.
                if (cat.Name.ToLower().Equals(name.ToLower()))
                    return cat;
            }
            return null;
        }

        /// <summary>
        /// Verificha se esiste la categoria 
        /// </summary>
        /// <param name="name">la categoria da cercare</param>
        /// <returns>vero se esiste la categoria</returns>
        public bool Exist(string name)
        {
            return Find(name) != null;
        }

        /// <summary>
        /// aggiunge con nome unico
        /// </summary>
        /// <param name="category">la categoria da aggiungere</param>
        /// <returns>
        ///      vero se la categoria è stata aggiunta con successo</returns>
        public bool AddCategory(Category category)
        {
            // Inserts before the first name that sorts after the new one. Order holds only if the
            // list is already sorted, and case-insensitive duplicates are rejected.
            int idx = 0;
            foreach (Category cat in this.Items)
            {
                if (cat.Name.ToLower().Equals(category.Name.ToLower()))
                    return false; //categoria con lo stesso nome già esistente
                if (cat.Name.ToLower().CompareTo(category.Name.ToLower()) > 0)
                {
                    //aggiungi la categoria in ordine alfabetico
                    this.Items.Insert(idx, category);
                    return true;
                }
                idx++;
            }
            this.Items.Add(category);
            return true;
        }

        /// <summary>
        /// rimuove la categoria identificata dal suo nome
        /// </summary>
        /// <param name="categoryName">nome della categoria da rimuovare</param>
        /// <returns>vero se la categoria è stata rimossa</returns>
        public bool RemoveCategory(string categoryName)
        {
            foreach (Category category in this.Items)
            {
                if (category.Name.ToLower().Equals(categoryName.ToLower()))
                {
                    // Returning right after Remove avoids continuing the enumeration over a
                    // changed list.
                    this.Items.Remove(category);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For each category, marks which filtered questions go into the quiz: the first
        /// MaxQuestForQuiz in order, or a random subset when IsRandom is set and there are more
        /// than the cap.
        /// </summary>
        public void ComputeIncludedQuestionsIntoCategory(QuestionsCollection questions)
        {
            foreach (Category cat in this.Items)
            {
                int numQuestIncluded = 0;
                //
                //Calcola il numero di quesiti delle domande filtrate
                foreach (Question question in questions)
                {
                    if (question.Include)//serve se sono stati filtrati i quesiti
                    {
                        if (question.CategoryName.ToLower().Equals(cat.Name.ToLower()))
                        {
                            question.IsIncludedIntoCategory = false; //inizializza
                            numQuestIncluded++;
                        }
                    }
                }
                // For example, 5 questions with a cap of 3 and IsRandom off keeps the first 3.
                if (numQuestIncluded <= cat.MaxQuestForQuiz || !cat.IsRandom)
                {
                    //includi i quesiti fino al numero prestabilito di quesiti
                    int idx = 1;
                    foreach (Question question in questions)
                    {
                        if (question.Include) //interessano solo i quesiti filtrati
                        {
                            if (question.CategoryName.ToLower().Equals(cat.Name.ToLower()))
                            {
                                if (idx <= cat.MaxQuestForQuiz)
                                    question.IsIncludedIntoCategory = true;
                                idx++;
                            }
                        }
                    }
                }
                else
                { //rand<enabled - selezione dei quesiti in maniera random
                    // numbers holds question Num values, and the first MaxQuestForQuiz entries of
                    // the shuffled copy are kept.
                    int[] numbers = new int[numQuestIncluded];
                    {
                        int idx = 0;
                        foreach (Question question in questions)
                        {
                            if (question.Include && question.CategoryName.ToLower().Equals(cat.Name.ToLower()))
                            {
                                numbers[idx] = question.Num;
                                idx++;
                                question.IsIncludedIntoCategory = false;
                            }
                        }
                        int[] swapElems = Common.Utils.Utility.SwapElements(numbers);
                        for (idx = 0; idx < cat.MaxQuestForQuiz; idx++)
                        {
                            int questNum = swapElems[idx];
                            // The collection is indexed here by the question's Num value.
                            questions[questNum].IsIncludedIntoCategory = true;
                        }
                    }
                }                

            }
        }
        public object Clone()
        {
            Categories clone = new Categories(this);


            foreach (Category category in this.Items)
            {
                clone.Items.Add((Category)category.Clone());
            }
            return clone;
        }
    }
}
