using System;

namespace Implants
{
    /// <summary>
    /// Exception für die Datenbankschicht.
    /// </summary>
    public class ImplantsException : ApplicationException
    {
        /// <summary>
        /// Der parameterlose Ctor der ImplantsException.
        /// </summary>
        public ImplantsException()
            : base()
        {
        }

        /// <summary>
        /// Der Ctor der ImplantsException, welcher eine Mitteilung als Parameter entgegen nimmt.
        /// </summary>
        /// <param name="szMessage">Eine Mitteilung.</param>
        public ImplantsException(string szMessage)
            : base(szMessage)
        {
        }

        /// <summary>
        /// Der parametrisierte Ctor.
        /// </summary>
        /// <param name="message">Nachricht zur Ausnahme</param>
        /// <param name="innerException">innere Ausnahme</param>
        public ImplantsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
