/*
 * An exception that carries a flag telling whether its message should be shown to the user on a
 * form.
 */
using System;

namespace OutlookAddInForTB.Utils
{
    public class OutlookAddInException : Exception
    {
        private bool showOnForm;
        /// <summary>
        /// Read-only, and set only by the constructors.
        /// </summary>
        public bool ShowOnForm
        {
            get
            {
                return showOnForm;
            }
        }
       

        public OutlookAddInException(string message, bool showOnForm)
            : base(message)
        {
            this.showOnForm = showOnForm;
        }

        public OutlookAddInException(string message, Exception innerException, bool showOnForm)
            : base(message, innerException)
        {
            this.showOnForm = showOnForm;
        }
    }
}
