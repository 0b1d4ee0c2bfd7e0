using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SOLMERIO
{
    /// <summary>
    /// Outgoing message descriptions
    /// </summary>
    public class OutMessage
    {
        public int Id;
        public byte[] Body;
        public int PollPeriod;
        public int SendTries;

        /// <summary>
        /// Construct message.
        /// </summary>
        /// <param name="pollPeriod">0 if single</param>
        public OutMessage(int id, int pollPeriod, byte[] mes)
        {
            Id = id;
            SendTries = 0;
            PollPeriod = pollPeriod;
            // Body is a private copy, so the caller may reuse its array. A null mes throws here.
            Body = new byte[mes.Length];
            mes.CopyTo(Body, 0);
            // The period starts at construction. With PollPeriod 0 the message is due at once.
            ReloadTimer();
        }

        private int _timeCounter;
        /// <summary>
        /// Milliseconds since system start. The value wraps from int.MaxValue to int.MinValue after
        /// about 24.9 days.
        /// </summary>
        private static int timeGetTime() { return Environment.TickCount; }

        public static int GetTime()
        {
            return timeGetTime();
        }

        /// <summary>
        /// Reload timer.
        /// </summary>
        public void ReloadTimer()
        {
            _timeCounter = timeGetTime();
        }

        /// <summary>
        /// Get time to next message activation
        /// </summary>
        /// <returns>ms</returns>
        public int GetTimeToNextActivation()
        {
            int curr = timeGetTime();
            int delta;
            if (curr >= _timeCounter)
                delta = curr - _timeCounter;
            else
                delta = unchecked(curr - _timeCounter); // the counter wrapped to its minimum: the int difference is still the elapsed time

            // For example, period 500 with 137 ms elapsed gives 363, rounded to 360. With 523 ms
            // elapsed it gives -23, which becomes -20. Division truncates toward zero, so being up
            // to 9 ms overdue yields 0.
            delta = PollPeriod - delta;
            delta = (delta / 10) * 10;

            return delta;
        }
    }
}
