/*
 * Immutable progress report for one synchronization run. The constructor stores every value in a
 * readonly field, and each value is exposed through a getter-only property, so a published summary
 * cannot change under its subscribers. NotificationWatcher reads CurrentOperator, CurrentOperation
 * and Error from each summary it receives.
 */
using System;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Ldap.Business.Models
{
    public class SynchronizationStateSummary
    {
        private readonly int _activeDirectoryId;
        private readonly SynchronizationState _state;
        /// <summary>
        /// The processed, skipped and total counts are stored as given; the constructor does not
        /// check that they add up or stay within the total.
        /// </summary>
        private readonly int _processedOperators;
        private readonly int _skipedOperators;
        private readonly int _totalOperators;
        private readonly string _message;
        /// <summary>
        /// May be null; NotificationWatcher logs an operator operation only when it is set.
        /// </summary>
        private readonly OperatorInfo _currentOperator;
        private readonly string _currentOperation;
        /// <summary>
        /// Null for a report without a failure; when it is set, NotificationWatcher logs it as an
        /// exception.
        /// </summary>
        private readonly Exception _error;

        public SynchronizationStateSummary(int activeDirectoryId,
                                           SynchronizationState state,
                                           int processedOperators,
                                           int skipedOperators,
                                           int totalOperators,
                                           string message,
                                           OperatorInfo currentOperator,
                                           string currentOperation,
                                           Exception error)
        {
            _activeDirectoryId = activeDirectoryId;
            _state = state;
            _processedOperators = processedOperators;
            _skipedOperators = skipedOperators;
            _totalOperators = totalOperators;
            _message = message;
            _currentOperator = currentOperator;
            _currentOperation = currentOperation;
            _error = error;
        }

        public int ActiveDirectoryId
        {
            get { return _activeDirectoryId; }
        }

        public SynchronizationState State
        {
            get { return _state; }
        }

        public int ProcessedOperators
        {
            get { return _processedOperators; }
        }

        public int SkipedOperators
        {
            get { return _skipedOperators; }
        }

        public int TotalOperators
        {
            get { return _totalOperators; }
        }

        public string Message
        {
            get { return _message; }
        }

        public OperatorInfo CurrentOperator
        {
            get { return _currentOperator; }
        }

        public string CurrentOperation
        {
            get { return _currentOperation; }
        }

        public Exception Error
        {
            get { return _error; }
        }
    }
}
