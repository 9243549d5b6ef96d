/*
 * Abstract base for the answer set of one question. Subclasses supply the items, the answer type
 * and text conversion. The base class keeps a list of multimedia objects and a media manager built
 * over that same list. NewMultimedia builds an image name from the question number and the curr
 * counter, lets the manager make it unique, creates the media object and appends it to the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using QuizFaber.Utils;
using QFlib.StringTools;
using QuizFaber.Layout;
using QuizFaber.Resources;

namespace QuizFaber.Questions
{
    public abstract class Answer : System.ICloneable
    {
        //constants
        public const int HINT_REM_MAX_TEXT_LEN = 1024;

        // variables
        private int curr;		// nel caso di più applicazioni di un medesimo tipo di risposta
        /// <summary>
        /// The media manager is built over this list, so the two must stay the same instance.
        /// </summary>
        protected List<QmakeMultimedia> mediaObjects;  // vettore oggetti immagine
        /// <summary>
        /// Rebuilt whenever MediaObjects is replaced, so it always refers to the current list.
        /// </summary>
        QmakeMediaManager mediaManager;

        public abstract int GetAnsType();
        public abstract int Num();
        public abstract AnswerItem NewAnswer();
        public abstract void RemoveAnswer(int nAns);
        public abstract void SwapAnswer(int fromAns, int toAns);
        public abstract List<AnswerItem> Items();
        public abstract void SetItems(List<AnswerItem> items);

        public abstract void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat);

        public abstract void RemoveMultimedia(string mediaName);

        public abstract object Clone();

        // -------------------------
        public Answer()
        {
            curr = 1;
            mediaObjects = new List<QmakeMultimedia>();
            mediaManager = new QmakeMediaManager(mediaObjects);
        }

        //## properties
        //## --------------------------------------------

        //## Curr
        public int Curr
        {
            set { curr = value; }
            get { return curr; }
        }



        // properties
        public List<QmakeMultimedia> MediaObjects
        {
            get { return mediaObjects; }
            // Assigning a new list creates a new manager; editing the existing list in place keeps
            // the current one.
            set 
            { 
                mediaObjects = value;
                mediaManager = new QmakeMediaManager(mediaObjects); 
            }
        }

        public QmakeMediaManager MediaManager
        {
            get { return mediaManager; }
        }

        // new multimedia object
        public QmakeMultimedia NewMultimedia(int qstNum, Image image)
        {
            QmakeMultimedia qm = new QmakeMultimedia();
            // create new name
            string baseName = "img";
			// For example, qstNum 7 and curr 2 give "img_007_02". The padding widens but never
			// truncates larger numbers.
			baseName += "_" + qstNum.ToString("D3") + "_" + curr.ToString("D2");
			// A null name from the manager makes the method return null without creating anything.
			baseName = MediaManager.GetNewName(baseName);

            // create tmp file
            if (baseName != null && qm.CreateFromImage(baseName, image))
            {
                // Added only after the temporary file was created from the image.
                mediaObjects.Add(qm);
                return qm;
            }
            return null;
        }
		// delete temp files
		public void DeleteTempFile()
		{
			// Removes the temporary file of every media object but keeps the objects in the list.
			foreach (QmakeMultimedia qm in mediaObjects)
			{
				qm.DeleteTempFile();
			}
		}

    }
}
