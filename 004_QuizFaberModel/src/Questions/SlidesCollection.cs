using System;
using System.Collections.Generic;

namespace QuizFaber.Model.Questions
{
    /// <summary>
    /// Elenco delle slide associate ad una domanda (nomi unici)
    /// </summary>
    [Serializable]
    public class Slides : ICloneable
    {
        public List<Slide> Items { get; set; }

        public Slides()
        {
            this.Items = new List<Slide>();
        }

        /// <summary>
        /// Cancella tutto
        /// </summary>
        public void Clear()
        {
            this.Items.Clear();
        }

        /// <summary>
        /// Prima slide della domanda, null se la domanda non ha slide
        /// </summary>
        public Slide First()
        {
            if (Items.Count >= 1)
                return Items[0];
            return null;
        }

        /// <summary>
        /// Restituisce la slide corrispondente al nome
        /// </summary>
        /// <param name="name">nome della slide da cercare</param>
        public Slide Find(string name)
        {
            foreach (Slide slide in this.Items)
            {
                if (slide.Name.ToLower().Equals(name.ToLower()))
                    return slide;
            }
            return null;
        }

        /// <summary>
        /// Aggiunge la slide in fondo all'elenco
        /// </summary>
        /// <returns>falso se esiste gia' una slide con lo stesso nome</returns>
        public bool AddSlide(Slide slide)
        {
            if (Find(slide.Name) != null)
                return false;
            this.Items.Add(slide);
            return true;
        }

        /// <summary>
        /// Inserisce la slide prima della slide indicata
        /// </summary>
        /// <param name="slideName">nome della slide davanti alla quale inserire</param>
        /// <param name="slide">slide da inserire</param>
        /// <returns>falso se la slide indicata non esiste</returns>
        public bool InsertBefore(string slideName, Slide slide)
        {
            Slide next = Find(slideName);
            if (next == null)
                return false;
            this.Items.Insert(this.Items.IndexOf(next), slide);
            return true;
        }

        /// <summary>
        /// Rimuove la slide identificata dal suo nome
        /// </summary>
        /// <returns>vero se la slide e' stata rimossa</returns>
        public bool RemoveSlide(string slideName)
        {
            Slide slide = Find(slideName);
            if (slide == null)
                return false;
            return this.Items.Remove(slide);
        }

        /// <summary>
        /// Scambia di posto due slide
        /// </summary>
        /// <returns>falso se una delle due slide non esiste</returns>
        public bool Swap(string slideName1, string slideName2)
        {
            Slide slide1 = Find(slideName1);
            Slide slide2 = Find(slideName2);
            if (slide1 == null || slide2 == null)
                return false;
            int idx1 = this.Items.IndexOf(slide1);
            int idx2 = this.Items.IndexOf(slide2);
            this.Items[idx1] = slide2;
            this.Items[idx2] = slide1;
            return true;
        }

        public object Clone()
        {
            Slides clone = new Slides();
            foreach (Slide slide in this.Items)
            {
                clone.Items.Add((Slide)slide.Clone());
            }
            return clone;
        }
    }
}
