using System;

namespace QuizFaber.Model.Quiz
{
    /// <summary>
    /// represent a single input data item in the form
    /// </summary>
    public class QmakeOptionsCustomerDataItem : ICloneable
    {

        /// <summary>
        /// if TRUE the input is included in the form
        /// </summary>
        public bool Included { get; set; } = false;

        /// <summary>
        /// if TRUE the input is required
        /// </summary>
        public bool Required { get; set; } = false;

        /// <summary>
        /// if TRUE the input identifies the customer
        /// </summary>
        public bool Identity { get; set; } = false;
        
        /// <summary>
        /// the name of the field
        /// </summary>
        public string Field { get; set; } = "";

        /// <summary>
        /// the name of the URL parameter that holds the value of the field
        /// </summary>
        public string UrlParam { get; set; } = "";

        /// <summary>
        /// A default item has an empty Field, so IsValid returns false until a field name is set.
        /// </summary>
        public QmakeOptionsCustomerDataItem()
        {
        }

        /// <summary>
        /// Copies through the full constructor. item must not be null.
        /// </summary>
        public QmakeOptionsCustomerDataItem(QmakeOptionsCustomerDataItem item) : this(item.Included, item.Required, item.Identity, item.Field, item.UrlParam)
        {
        }

        public QmakeOptionsCustomerDataItem(bool included, bool required, bool identity, string field, string urlParam)
        {
            Included = included;
            Required = required;
            Identity = identity;
            Field = field;
            UrlParam = urlParam;
        }

        /// <summary>
        /// Validity depends only on the field name. A null, empty or whitespace-only Field is
        /// invalid whatever the flags are.
        /// </summary>
        public bool IsValid()
        {
            return !string.IsNullOrWhiteSpace(Field);
        }

        /// <summary>
        /// MemberwiseClone gives an independent copy here because the members are bools and
        /// strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
