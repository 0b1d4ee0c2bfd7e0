using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using SOLMERIO;

namespace SOLMERIO
{
    /// <summary>
    /// Base for device links. Answers and errors go to subscribers through BeginInvoke on _parent,
    /// so handlers run on its UI thread.
    /// </summary>
    abstract class GeneralComm
    {
        /// <summary>
        /// Delegates for Events
        /// </summary>
        public delegate void AnswerReceived(object sender, int sessionId, DeviceFrame answer, byte[] extraData);
        public delegate void CommErrorHandler(object sender, CommError error);

        /// <summary>
        /// Events
        /// </summary>
        public event AnswerReceived OnAnswerReceived;
        public event CommErrorHandler OnCommError;

        /// <summary>
        /// Reset all subscribers (set events to null).
        /// </summary>
        public void ResetSubscriptions()
        {
            // Removes every handler at once. A notification already queued by BeginInvoke still
            // runs, because it carries the delegate it was given.
            OnAnswerReceived = null;
            OnCommError = null;
        }

        /// <summary>
        /// Stop outgoing communication and worker thread.
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// Start new session.
        /// </summary>
        /// <param name="id">unused id</param>
        /// <param name="message">message to send</param>
        public abstract void StartSession(int id, DeviceFrame message);

        /// <summary>
        /// Create polling session
        /// </summary>
        /// <param name="id">unused id</param>
        /// <param name="period">polling interval</param>
        /// <param name="message">command to send</param>
        public abstract void StartPolling(int id, int period, DeviceFrame message);

        /// <summary>
        /// Stop existing polling session
        /// </summary>
        public abstract void StopPolling(int id);

        public abstract void SuspendPolling();

        public abstract void ResumePolling();

        /// <summary>
        /// Get port name.
        /// </summary>
        public abstract string PortName { get; }

        // -------------------------------

        protected Queue _outQueue;
        protected List<OutMessage> _pollMessages;
        protected const int NUM_TRIES = 10; 
        protected const int MAX_POLL_MESSAGES = 16;
        /// <summary>
        /// Volatile so that a change made on one thread is seen by another without a lock.
        /// </summary>
        protected volatile bool _pollEnabled = true; 
        protected Form _parent;
        protected CommError _lastError;

        /// <summary>
        /// Notify main application about new answer (asynchronous operation).
        /// </summary>
        /// <param name="messageID">unused message id to idetify session</param>
        /// <param name="answer">answer</param>
        protected virtual void SendAnswerToParent(int messageID, DeviceFrame answer, byte[] extraData)
        {
            // BeginInvoke needs a window handle. Without a parent, a created handle or a
            // subscriber, the answer is dropped silently. The call returns without waiting for the
            // handler.
            if (_parent != null && _parent.IsHandleCreated && OnAnswerReceived != null)
                _parent.BeginInvoke(OnAnswerReceived, this, messageID, answer, extraData);
        }

        /// <summary>
        /// Notify main application about links errors (asynchronous operation).
        /// </summary>
        /// <param name="error">error number</param>
        protected void SendErrorNotify(CommError error)
        {
            // The error is stored even when nobody can be notified.
            _lastError = error;

            if (_parent != null && _parent.IsHandleCreated && OnCommError != null)
                _parent.BeginInvoke(OnCommError, this, _lastError);
        }
    }
}
