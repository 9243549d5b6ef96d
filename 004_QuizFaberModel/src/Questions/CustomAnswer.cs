using System;
using System.Collections.Generic;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Quiz;

namespace QuizFaber.Model.Questions
{
    /// <summary>
    /// Classe che descrive una singola risposta relativa ad una domanda personalizzata
    /// </summary>
    public class CustomAnswerItem : ICloneable
    {
        /// <summary>
        /// Nome del parametro
        /// </summary>
        public string ParamName { get; set; }


        /// <summary>
        /// Valore del parametro
        /// </summary>
        public string ParamValue { get; set; }



        #region Utility Methods
        /// <summary>
        /// Costruttore
        /// </summary>
        public CustomAnswerItem()
        {
            this.ParamName  = "";
            this.ParamValue = "";
        }


        /// <summary>
        /// Costruttore
        /// </summary>
        public CustomAnswerItem(string paramName, string paramValue)
        {
            this.ParamName  = paramName;
            this.ParamValue = paramValue;
        }


        /// <summary>
        /// Esegue il clone di questa risposta parametro
        /// </summary>
        public object Clone()
        {
            // Both properties are strings, so a memberwise copy is enough for an independent
            // parameter.
            return this.MemberwiseClone();
        }

        #endregion
    }


    /// <summary>
    /// Risposta della domanda personalizzata
    /// </summary>
    public class CustomAnswer : Answer, ICloneable
    {
        /// <summary>
        /// Nome del tipo di risposta
        /// </summary>
        public string Name { get;set; } 


        /// <summary>
        /// Imposta i parametri di differenziazione della risposta
        /// </summary>
        public List<CustomAnswerItem> Params { get; set; }



        #region Utility Methods
        /// <summary>
        /// Costruttore
        /// </summary>
        public CustomAnswer()
        {
            Name   = "";
            Params = new List<CustomAnswerItem>();
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        public CustomAnswer(string name)
        {
            Name   = name;
            Params = new List<CustomAnswerItem>();
        }


        /// <summary>
        /// Inizializza i parametri di risposta in base a quelli 
        /// definiti nel layer
        /// </summary>
        /// <param name="customType">Descrittore del tipo di layer</param>
        public bool InitParams(CustomQuestionType customType)
        {
            // A null type returns false and leaves Params untouched. Otherwise the current values
            // are discarded, and one entry is created per declared parameter, in declaration
            // order, holding its default value.
            if (customType != null)
            {
                Params.Clear();
                foreach(CustomParameter param in customType.Parameters)
                {
                    Params.Add(new CustomAnswerItem(param.Name, param.DefValue));
                }
                return true;
            }

            return false;
        }


        /// <summary>
        /// Recupera il valore di un dato parametro identificato dal nome
        /// </summary>
        /// <param name="paramName">Nome del parametro da recuperare</param>
        /// <returns>
        /// Valore del parametro. Stringa vuota se il parametro non esiste
        /// </returns>
        public string GetParamValue(string paramName)
        {
            // Uses an exact, case-sensitive match. If names repeat, the first entry with that name
            // wins.
            foreach(CustomAnswerItem param in Params)
            {
                if (param.ParamName == paramName)
                    return param.ParamValue;
            }

            // A missing parameter and one whose value is empty both return an empty string. Use
            // ExistParam to tell them apart.
            return "";
        }


        /// <summary>
        /// Aggiorna il valore di un dato parametro
        /// </summary>
        /// <param name="paramName">Nome del parametro da aggiornare</param>
        /// <param name="paramValue">Nuovo Valore del parametro</param>
        /// <returns>
        /// True se effettivamente il parametro esiste ed è stato aggiornato
        /// </returns>
        public bool SetParamValue(string paramName, string paramValue)
        {
            // Only updates an existing entry and never adds one. An unknown name returns false and
            // leaves Params unchanged. With repeated names, only the first entry is updated.
            foreach (CustomAnswerItem param in Params)
            {
                if (param.ParamName == paramName)
                {
                    param.ParamValue = paramValue;
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Controlla se un dato parametro è valido
        /// </summary>
        /// <param name="paramName">Nome del parametro</param>
        /// <returns>
        /// True se esiste nella definizione del tipo personalizzato
        /// </returns>
        public bool ExistParam(string paramName)
        {
            foreach (CustomAnswerItem param in Params)
            {
                if (param.ParamName == paramName)
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Restituisce il tipo di risposta
        /// </summary>
        /// <returns>
        /// Tipo di risposta. Ritorna sempre 0
        /// </returns>
        public override int GetAnsType()
        {
            // This answer keeps its data in Params, not in answer items. The item-list members
            // below therefore return 0 or null, or do nothing.
            return 0;
        }


        /// <summary>
        /// Restituisce il numero di risposte disponibili
        /// </summary>
        /// <returns>
        /// Numero di risposte diponibili. Ritorna sempre 0
        /// </returns>
        public override int Num()
        {
            return 0;
        }


        /// <summary>
        /// Elenco delle possibili risposte
        /// </summary>
        /// <returns>
        /// Elenco delle risposte. Ritorna sempre null
        /// </returns>
        public override List<AnswerItem> Items()
        {
            // Callers going through the Answer base must be ready for a null list here.
            return null;
        }


        /// <summary>
        /// Aggiorna l'elenco delle risposte
        /// </summary>
        /// <param name="items">Elenco delle risposte</param>
        public override void SetItems(List<AnswerItem> items)
        {
        }


        /// <summary>
        /// Restituisce il riferimento ad una nuova risposta, aggiungendo ad esso in lista
        /// </summary>
        /// <returns>
        /// Riferimento alla nuova risposta. Ritorna sempre null
        /// </returns>
        public override AnswerItem NewAnswer()
        {
            return null;
        }


        /// <summary>
        /// Rimozione di una risposta
        /// </summary>
        /// <param name="nAns">Identificativo della risposta</param>
        public override void RemoveAnswer(int nAns)
        {
        }


        /// <summary>
        /// Scambia di posizione una risposta
        /// </summary>
        /// <param name="fromAns">Identificativo di partenza della risposta</param>
        /// <param name="toAns">Identificativo di destinazione della risposta</param>
        public override void SwapAnswer(int fromAns, int toAns)
        {
        }


        /// <summary>
        /// Converte le risposte nel formato specificato
        /// </summary>
        /// <param name="newTextFormat">Formato di risposta da convertire</param>
        /// <param name="ansFormat">Formato di risposta</param>
        public override void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat)
        {
        }


        /// <summary>
        /// Rimuove tutte le referenze al media dichiarato
        /// </summary>
        /// <param name="mediaName">Nome del media</param>
        public override void RemoveMultimedia(string mediaName)
        {
        }


        /// <summary>
        /// Esegue il clone di questa risposta
        /// </summary>
        public override object Clone()
        {
            // Built through the constructor rather than MemberwiseClone, so only Name and a copy
            // of each parameter carry over. State held by the Answer base is not copied from this
            // instance.
            CustomAnswer obj = new CustomAnswer(this.Name);

            foreach (CustomAnswerItem param in Params)
                obj.Params.Add((CustomAnswerItem)param.Clone());

            return obj;
        }

        #endregion
    }
}
