/*
 * Defines an EventArgs subclass that hands one text message to event handlers.
 */
using System;
using Google.GData.Client;
using Google.GData.Extensions;
using Google.GData.Spreadsheets;
using System.Windows.Forms;
using QuizFaber;

namespace QuizFaber.GoogleApps
{
    public class GoogleEventArgs : EventArgs
    {
        /// <summary>
        /// A public field that handlers can reassign; it stores whatever text was passed, including
        /// null.
        /// </summary>
        public string message;
        public GoogleEventArgs(string message)
        {
            this.message = message;
        }
    }
}
