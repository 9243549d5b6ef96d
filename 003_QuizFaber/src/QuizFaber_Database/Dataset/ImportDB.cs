/*
 * Builds an in-memory DataSet with two tables, Domande and Risposte, and exposes each one through
 * a typed property. The rows of these tables read and write their columns by name. Both row
 * classes have an id_domanda column, which is how an answer row can be matched to its question
 * row.
 */
using System;
using System.Data;

namespace QuizFaber_Database.Dataset
{
    /// <summary>
    /// Dataset tipizzato del vecchio archivio Access delle domande (tabelle Domande e Risposte)
    /// </summary>
    public class ImportDB : DataSet
    {
        public ImportDB()
        {
            DataSetName = "ImportDB";
            // Domande is given the extra column name id_domanda, while Risposte is given none. The
            // accessors below find each table by the same name string.
            Tables.Add(new TypedTable<DomandeRow>("Domande", "id_domanda"));
            Tables.Add(new TypedTable<RisposteRow>("Risposte"));
        }

        /// <summary>
        /// DataTableCollection returns null for an unknown name. If a name is changed here but not
        /// in the constructor, the accessor returns null instead of the table.
        /// </summary>
        public TypedTable<DomandeRow> Domande { get { return (TypedTable<DomandeRow>)Tables["Domande"]; } }
        public TypedTable<RisposteRow> Risposte { get { return (TypedTable<RisposteRow>)Tables["Risposte"]; } }

        public class DomandeRow : TypedRow
        {
            /// <summary>
            /// The constructor is internal, so code outside this assembly cannot create rows
            /// directly.
            /// </summary>
            internal DomandeRow(DataRowBuilder builder) : base(builder) { }

            public int id_domanda { get { return Get<int>("id_domanda"); } set { Set("id_domanda", value); } }
            public string domanda { get { return Get<string>("domanda"); } set { Set("domanda", value); } }
            public int tipo { get { return Get<int>("tipo"); } set { Set("tipo", value); } }
            public int peso { get { return Get<int>("peso"); } set { Set("peso", value); } }
            public bool selezione { get { return Get<bool>("selezione"); } set { Set("selezione", value); } }
        }

        public class RisposteRow : TypedRow
        {
            internal RisposteRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The same column name used by DomandeRow, so an answer row refers to its question by
            /// this value.
            /// </summary>
            public int id_domanda { get { return Get<int>("id_domanda"); } set { Set("id_domanda", value); } }
            public string risposta { get { return Get<string>("risposta"); } set { Set("risposta", value); } }
            public bool corretta { get { return Get<bool>("corretta"); } set { Set("corretta", value); } }
        }
    }
}
