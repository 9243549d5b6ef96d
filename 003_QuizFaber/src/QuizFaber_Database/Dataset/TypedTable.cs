using System;
using System.Data;
using System.Linq;
using System.Reflection;

namespace QuizFaber_Database.Dataset
{
    /// <summary>
    /// Tabella tipizzata di un dataset del database: le colonne sono le proprieta' pubbliche della sua riga
    /// </summary>
    public class TypedTable<TRow> : DataTable where TRow : TypedRow
    {
        public TypedTable(string tableName, params string[] keyColumns) : base(tableName)
        {
            foreach (PropertyInfo property in typeof(TRow).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                Columns.Add(property.Name, property.PropertyType);
            }
            PrimaryKey = keyColumns.Select(name => Columns[name]).ToArray();
        }

        /// <summary>
        /// Nuova riga (non ancora aggiunta alla tabella)
        /// </summary>
        public TRow NewTypedRow()
        {
            return (TRow)NewRow();
        }

        /// <summary>
        /// Le righe (non cancellate) che soddisfano il filtro, nell'ordine dato
        /// </summary>
        public new TRow[] Select(string filter, string sort)
        {
            return base.Select(filter, sort).Cast<TRow>().ToArray();
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return (TRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { builder }, null);
        }
    }

    /// <summary>
    /// Riga tipizzata: un valore nullo del database si legge come il valore predefinito del tipo
    /// </summary>
    public class TypedRow : DataRow
    {
        protected internal TypedRow(DataRowBuilder builder) : base(builder)
        {
        }

        protected T Get<T>(string column)
        {
            object value = this[column];
            return value == DBNull.Value ? default(T) : (T)value;
        }

        protected void Set(string column, object value)
        {
            this[column] = value ?? DBNull.Value;
        }
    }
}
