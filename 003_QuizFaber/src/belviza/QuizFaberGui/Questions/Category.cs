using System;
using System.Collections.Generic;

using QuizFaber.Questions;
using QuizFaber.Utils;
using QuizFaber.IQzdServer;

namespace QuizFaber.Questions
{
	public class Category: System.ICloneable
	{
		/// <summary>
		/// Stored and shown as-is; names are compared case-insensitively everywhere in Categories.
		/// </summary>
		public static string STANDARD_CAT = "Standard"; // non localizzabile

		//variabili
		private string name;
		private string description;
		private int maxQuestForQuiz;
		private bool isRandom;


		public Category(string aName)          // costruttore
		{
			name = aName;
			description = "";
			// A large default, so that unless it is lowered every included question of the
			// category is selected.
			maxQuestForQuiz = 9999;     //Value riletto per importazione da quiz zip
			isRandom = false;
		}
		
		public Category()
			: this("")
		{}

		public bool IsValid()
		{
			// A null or empty name makes the category invalid.
			return (name != null) && (name.Length > 0);
		}

		//## properties
		//## --------------------------------------------

		//## Name 
		public string Name
		{
			set { name = value;}
			get { return name;}
		}


		//## Description
		public string Description
		{
			set { description = value;}
			get { return description;}
		}

		//## MaxQuestForQuiz
		public int MaxQuestForQuiz
		{
			set { maxQuestForQuiz = value;}
			get { return maxQuestForQuiz;}
		}

		//## IsRandom
		public bool IsRandom
		{
			set { isRandom = value;}
			get { return isRandom;}
		}


        public object Clone()
        {
            return  this.MemberwiseClone();
        }
    }

	// --------------------------------------------
	// lista delle categorie esistenti
	// --------------------------------------------
	public class Categories: System.ICloneable
	{
		// variables
		List <Category> items;

		// costruttore della classe
		// params: 
		public Categories()
		{
			items = new List <Category>();
            // A new list always starts with the Standard category; Clear restores it.
            items.Add(new Category(Category.STANDARD_CAT));
        }


		public Categories(Categories other)
		{
			// Starts empty (no Standard entry), so that Clone can copy every category without
			// duplicating Standard.
			items = new List<Category>();
		}

		// Num() restituisce il numero delle categorie presenti allinterno della lista
		// parametri: nessuno
		// ritorna: il numero di categorie esistenti all'interno della lista
		// note: 
		public int Num()
		{
			return items.Count;
		}
	
		// Clear() rimuove tutte le categorie presenti all'interno della lista
		// parametri: nessuno
		// note: 
		public void Clear()
		{
			items.Clear();
            items.Add(new Category(Category.STANDARD_CAT));
        }
	
		// First() restituisce la prima categoria della lista
		// parametri: nessuno
		// ritorna: prima categoria o null se lista vuota
		// note: 
		public Category First()
		{
			if (items.Count >= 1)
				return (Category)items[0];
			else
				return null;
		}
	
		// Find restituisce una categoria attraverso il match del nome
		// parametri: 
		//	name: nome categoria
		// ritorna: nome categoria o null se nome non corrispondente
		// note: 
		public Category Find (string name)
		{
			foreach (Category cat in items)
			{
				// Case-insensitive match; a null name throws.
				if (cat.Name.ToLower().Equals ( name.ToLower() ))
					return cat;
			}

			return null;
		}

		// Exist() determina se una data categoria esiste gia nella lista
		// params: 
		//	name: nome ricercato
		// ritorna: vero se la categoria esiste, falso altrimenti
		// note: 
		public bool Exist (string name)
		{
			Category cat = Find(name);
			return (cat!= null);
        }

		
		// AddCategory(Category &)
		// params: 
		// ritorna: falso se categoria gia esistente, vero se aggiunta
		// note: la lista viene inserita in ordine alfabetico
		public bool AddCategory (Category category)
		{
			// Keeps the list ordered by lowercase name and rejects case-insensitive duplicates.
			// Adding "beta" to [alpha, gamma] inserts at index 1.
			int pos = 0;
			foreach (Category cat in items)
			{
				if (cat.Name.ToLower().Equals ( category.Name.ToLower() ))
					return false;

				if (String.Compare(cat.Name.ToLower(), category.Name.ToLower()) > 0)
				{
					items.Insert(pos, category);
					return true;
				}
				pos ++;
			}

			items.Add (category);
			return true;

        }

		// RemoveCategory(const Category &)
		// params: 
		// ritorna: vero se rimossa, falso altrimenti
		// note: 
		public bool RemoveCategory (string categoryName)
		{
			foreach (Category cat in items)
			{
				if (cat.Name.ToLower().Equals ( categoryName.ToLower() ))
				{
					// Removing inside the foreach works only because the method returns
					// immediately afterwards.
					items.Remove (cat);
					return true;
				}
			}
			return false;
		}

        

		/// <summary>
		/// Ricomputa il numero delle domande associate a ogni categoria; dipende dai flag di inclusione
		/// e dal valore di MaxQuestForQuiz, attivo solo se isRandom è true per la categoria
		/// </summary>
		public void ComputeIncludedQuestionsIntoCategory(QuestionsCollection questions)
		{

            foreach (Category cat in items)
			{
				// First pass: counts the included questions of this category and clears their
				// flags.
				int num=0;
				foreach(Question q in questions)
				{
					if (q.Include && q.CategoryName.ToLower().Equals(cat.Name.ToLower()))
					{
						q.IsIncludedIntoCategory = false;
						num++;
					}
				}

				// Non-random, or random with no more questions than the limit: the first
				// MaxQuestForQuiz questions in collection order are flagged. With a limit of 3 and
				// 5 questions, questions 1 to 3 are flagged.
				if ((num <= cat.MaxQuestForQuiz && cat.IsRandom)||(!cat.IsRandom))
				{
					num=1;
					foreach(Question q in questions)
					{
						if (q.Include && q.CategoryName.ToLower().Equals(cat.Name.ToLower()))
						{
							if (num <= cat.MaxQuestForQuiz)
								q.IsIncludedIntoCategory = true;
							num++;
						}
					}
				}
				else
				{
					// Random and over the limit: question numbers are collected, shuffled by
					// SwapElements, and the first MaxQuestForQuiz are flagged. Each question is
					// fetched with Num used as its index, so Num must equal its position in the
					// collection.
					int [] arrQ = new int [num];
					int lastquest =0;
					foreach(Question q in questions)
					{
						if (q.Include && q.CategoryName.ToLower().Equals(cat.Name.ToLower()))
						{
							arrQ[lastquest] = q.Num;
							lastquest++;
							q.IsIncludedIntoCategory = false;
						}
					}

					int[] arrQuestions = QuizFaber.Utils.Utility.SwapElements(arrQ);
					for (lastquest=0;lastquest <cat.MaxQuestForQuiz; lastquest++)
					{
						int num1 = arrQuestions[lastquest];
						Question q = questions[num1];
						q.IsIncludedIntoCategory = true;
					}



				}
			}
		}

		// funzioni di accesso
		public List<Category> Items
		{
			get { return items; }
		}


        public object Clone()
        {
            // Deep copy: the new list starts empty and receives a clone of every category.
            Categories ret = new Categories(this);

            foreach (Category cat in this.Items)
                ret.Items.Add((Category) cat.Clone());

            return ret;
        }
    }
}
