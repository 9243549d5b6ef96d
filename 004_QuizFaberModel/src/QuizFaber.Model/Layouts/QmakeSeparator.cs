using System;

namespace QuizFaber.Model.Layouts
{
//
// Documento di Specifica XML -  Formato XML del Separatore - Rev. 1.0
//
    public class QmakeSeparator : ICloneable
    {
        public Boolean IsEnabled { get; set; }
        public int WTable { get; set; }         // Larghezza Tabella (%)
        public Boolean HasHRSeparator { get; set; }
        //
        public string ImgFileName { get; set; }     // File immagine separatore
        //
        // 4 byte on XML
        public byte[] ImgData { get; set; } // I bytes dell' immagine separatrice
        public ulong Color { get; set; }      // Colore del separatore <HR>
        //
        public int Height { get; set; }       // Height dell'immagine se tipo=separatore
        /// <summary>
        /// ImgHeight and ImgWidth are not set by the constructor and start at 0.
        /// </summary>
        public int ImgHeight { get; set; }
        public int ImgWidth { get; set; }

        public QmakeSeparator()
        {
            IsEnabled = false;
            WTable = 100;         // Larghezza Tabella (%)
            HasHRSeparator = true;
            //
            ImgFileName = "";    // File immagine separatore
            ImgData = null;
            //  
            Color = 0;          // Colore del separatore <HR>
            //
            Height = 3;          // Height dell'immagine separatrice se <HR>
        }

        public object Clone()
        {
            // This is a shallow copy, so the clone shares the ImgData array with the source.
            return this.MemberwiseClone();
        }
    }
}
