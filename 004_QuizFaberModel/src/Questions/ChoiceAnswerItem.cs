using System;
using QuizFaber.Model.Layouts;

namespace QuizFaber.Model.Questions
{
    /// <summary>
    /// Classe che descrive una singola risposta relativa ad una possibile scelta
    /// </summary>
    public class ChoiceAnswerItem : AnswerItem, ICloneable
    {
        // Limiti massimi e minimi per il punteggio
        public const int MAX_ANSWER_POINTS = 99999;     // Massimo numero di punti per risposte corrette
        /// <summary>
        /// Neither the constructors nor the PointsIn and PointsOut setters in this class apply
        /// these limits; values are stored as given.
        /// </summary>
        public const int MIN_ANSWER_POINTS = -9999;     // Minimo numero di punti per risposte errate


        /// <summary>
        /// Testo relativo alla risposta possibile
        /// </summary>
        private string ans;             // Testo relativo alla risposta possibile


        /// <summary>
        /// Indica se la risposta è valida
        /// </summary>
        private bool rightAns;          // Indica se la risposta è valida

        
        /// <summary>
        /// Eventuale suggerimento per la risposta
        /// </summary>
        private string hint;            // Suggerimento per la risposta

        
        /// <summary>
        /// Eventuale suggerimento finale da proporre dopo la risposta
        /// </summary>
        private string rem;             // Suggerimento finale da proporre dopo la risposta


        /// <summary>
        /// Punteggio di risposta valida
        /// </summary>
        private int pointsIn;           // Punteggio di risposta valida

        
        /// <summary>
        /// Punteggio di risposta non valida
        /// </summary>
        private int pointsOut;          // Punteggio di risposta non valida


        /// <summary>
        /// Costruttore
        /// </summary>
        public ChoiceAnswerItem()
        {
            ans = "";
            hint = "";
            rem = "";
            rightAns = false;
            // By default a correct choice scores 1 and a wrong one scores 0.
            pointsIn = 1;
            pointsOut = 0;
        }


        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="ans">Testo relativo alla risposta possibile</param>
        /// <param name="hint">Eventuale suggerimento per la risposta</param>
        /// <param name="rem">Eventuale suggerimento finale da proporre dopo la risposta</param>
        /// <param name="pointsIn">Punteggio di risposta valida</param>
        /// <param name="pointsOut">Punteggio di risposta non valida</param>
        /// <param name="rightAns">Indica se la risposta è valida</param>
        /// <param name="format">Indica il formato del testo della risposta va interpretato</param>
        public ChoiceAnswerItem(string ans, string hint, string rem, int pointsIn, int pointsOut, bool rightAns, QmakeTextFormat format)
        {
            // Values are stored as given. The empty-string defaults of the parameterless
            // constructor are not applied here.
            this.ans      = ans;
            this.hint     = hint;
            this.rem      = rem;
            this.rightAns = rightAns;
            this.textFormat = format;
            this.pointsIn   = pointsIn;
            this.pointsOut  = pointsOut;
        }


        /// <summary>
        /// Controlla se la risposta è vuota
        /// </summary>
        /// <returns>
        /// true se la risposta è vuota
        /// </returns>
        public override bool IsNullOrEmpty()
        {
            // Trasforma l'eventuale formato RTF in testo normale
            string checkText;
            // RTF is first reduced to plain text, so an RTF document with markup but no visible
            // characters still counts as empty.
            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                checkText = Common.Utils.Utility.RtfToTextBasic(ans);
            else
                checkText = ans;

            // Ritorna la condizione di risposta vuota
            return string.IsNullOrEmpty(checkText);
        }


        /// <summary>
        /// Converte la risposta nel formato specificato
        /// </summary>
        /// <param name="newTextFormat">Formato di risposta da convertire</param>
        /// <param name="ansFormat">Formato di risposta</param>
        public override void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat)
        {
            // Empty text is not converted and keeps its current textFormat. The converter reads
            // ans in the old format, so textFormat is updated only after the new text is stored.
            if (!IsNullOrEmpty() && textFormat != newTextFormat)
            {
                TextFormatConverter    converter = new TextFormatConverter(ans, textFormat, ansFormat);
                switch (newTextFormat)
                {
                    case QmakeTextFormat.QMAKE_TXT_TEXT:
                        this.ans = converter.GetPlainText();
                        break;
                    case QmakeTextFormat.QMAKE_TXT_RTF:
                        this.ans = converter.GetRTF();
                        break;
                    case QmakeTextFormat.QMAKE_TXT_HTML:
                        this.ans = converter.GetHTML();
                        break;
                }
                textFormat = newTextFormat;
            }
        }


        #region Properties
        /// <summary>
        /// Testo in chiaro relativo alla risposta possibile
        /// </summary>
        public string PlainText
        {
            get
            {
                // Converted afresh on every read with nothing cached, so the result always follows
                // the current Text and format.
                TextFormatConverter converter = new TextFormatConverter(ans, textFormat);
                return converter.GetPlainText();
            }
        }

        /// <summary>
        /// Testo relativo alla risposta possibile
        /// </summary>
        public string Text
        {
            get { return ans; }
            set { ans = value; }
        }

        /// <summary>
        /// Indica se la risposta è valida
        /// </summary>
        public bool Correct
        {
            get { return rightAns; }
            set { rightAns = value; }
        }
        
        /// <summary>
        /// Eventuale suggerimento per la risposta
        /// </summary>
        public string Hint
        {
            get { return hint; }
            set { hint = value; }
        }

        /// <summary>
        /// Eventuale suggerimento finale da proporre dopo la risposta
        /// </summary>
        public string Remark
        {
            get { return rem; }
            set { rem = value; }
        }

        /// <summary>
        /// Punteggio di risposta valida
        /// </summary>
        public int PointsIn
        {
            get { return pointsIn; }
            set { pointsIn = value; }
        }

        /// <summary>
        /// Punteggio di risposta non valida
        /// </summary>
        public int PointsOut
        {
            get { return pointsOut; }
            set { pointsOut = value; }
        }

        #endregion


        /// <summary>
        /// Esegue il clone di questa risposta
        /// </summary>
        public override object Clone()
        {
            // The fields declared here are strings, ints and a bool, so a memberwise copy gives an
            // item whose changes do not affect the original.
            return this.MemberwiseClone();
        }
    }
}
