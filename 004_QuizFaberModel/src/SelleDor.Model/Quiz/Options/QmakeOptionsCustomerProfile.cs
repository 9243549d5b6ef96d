using System;
using System.Collections.Generic;

namespace QuizFaber.Model.Quiz
{
    /// <summary>
    /// holds the options about the data requested to the customer when the quiz starts
    /// </summary>
    public class QmakeOptionsCustomerProfile : ICloneable
    {
        /// <summary>
        /// Upper bound on the number of InFields entries. This class does not enforce it.
        /// </summary>
        public const int MAX_CUSTOMER_DATA_INPUT = 100;

        /// <summary>
        /// indicate if and how the customer is asked to identify
        /// </summary>
        public QmakeAskToCustomerType AskName { get; set; } = QmakeAskToCustomerType.QMAKE_NO_ASKNAME;

        /// <summary>
        /// if TRUE a self registration link is added
        /// </summary>
        public bool AddSelfRegistrationLink { get; set; }

        /// <summary>
        /// if TRUE the login is asked instead of the email
        /// </summary>
        public bool AskLoginInsteadOfEmail { get; set; }

        /// <summary>
        /// if TRUE the customer is authenticated from the URL parameters
        /// </summary>
        public bool AuthenticateFromUrlParams { get; set; }

        /// <summary>
        /// the input fields requested to the customer
        /// </summary>
        public List<QmakeOptionsCustomerDataItem> InFields { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        public QmakeOptionsCustomerProfile()
        {
            // AddSelfRegistrationLink defaults to true even though AskName defaults to not asking.
            AskName = QmakeAskToCustomerType.QMAKE_NO_ASKNAME;
            AddSelfRegistrationLink = true;
            AskLoginInsteadOfEmail = false;
            AuthenticateFromUrlParams = false;

            InFields = new List<QmakeOptionsCustomerDataItem>();
        }

        /// <summary>
        /// Copies the scalar settings only. InFields starts as a new empty list, so this
        /// constructor alone yields a profile with no fields.
        /// </summary>
        public QmakeOptionsCustomerProfile(QmakeOptionsCustomerProfile other)
        {
            AskName = other.AskName;
            AddSelfRegistrationLink = other.AddSelfRegistrationLink;
            AskLoginInsteadOfEmail = other.AskLoginInsteadOfEmail;
            AuthenticateFromUrlParams = other.AuthenticateFromUrlParams;
            InFields = new List<QmakeOptionsCustomerDataItem>();
        }

        public object Clone()
        {
            // MemberwiseClone does not CLONE the list.
            var ret = new QmakeOptionsCustomerProfile(this); 
            // Each item is cloned, so editing the clone's fields never changes the original list's
            // items.
            foreach(var item in this.InFields)
            {
                ret.InFields.Add((QmakeOptionsCustomerDataItem)item.Clone());
            }
            return ret;
        }
    }
}
