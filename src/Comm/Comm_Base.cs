/*
 * Bundles an integer error code with a text description, and names two codes whose values are
 * taken from CommErrors.
 */
using System.IO.Ports;
using System.Windows.Forms;
using SOLMERIO;

namespace SOLMERIO
{
    /// <summary>
    /// Error class, transfer error information to parent.
    /// </summary>
    public class CommError
    {
        public enum ErrorCodes
        {
            SocketError = CommErrors.ConnectionFailed,
            SlaveNotResponding = CommErrors.TimeOut
        }

        public int ErrorCode;
        public string ErrorDescription;
        /// <summary>
        /// The constructor takes an int, so ErrorCodes values must be cast explicitly when passed
        /// in.
        /// </summary>
        public CommError(int code, string desc)
        {
            ErrorCode = code;
            ErrorDescription = desc;
        }
    };
}
