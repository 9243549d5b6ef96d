using System;

namespace QuizFaber_Database.DataAccess
{
    /// <summary>
    /// Tabella del database letta o scritta
    /// </summary>
    public class DataEventArgs : EventArgs
    {
        public string TableName;
        public bool finished;

        public DataEventArgs(string tableName, bool finished)
        {
            this.TableName = tableName;
            this.finished = finished;
        }
    }

    /// <summary>
    /// Accesso ai dati: segnala ogni tabella che si legge o si scrive (la barra di stato della finestra principale)
    /// </summary>
    public abstract class IDataAccess
    {
        public delegate void DataEventHandler(object sender, DataEventArgs e);

        public static event DataEventHandler ProcessingTable;

        protected void OnProcessingTable(string tableName, bool finished)
        {
            ProcessingTable?.Invoke(this, new DataEventArgs(tableName, finished));
        }
    }
}
