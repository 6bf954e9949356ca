/*
 * Measures wall-clock time between Start and Stop using DateTime.Now; both methods return the
 * instance for chaining. Start clears any earlier stop. Reading Elapsed before Stop measures up to
 * now, and reading it before Start throws.
 */
using System;

namespace Calrevel.Utilities
{
    public class StopWatch
    {
        private DateTime? _start;
        private DateTime? _stop;

        public StopWatch()
        {
        }

        public StopWatch Start()
        {
            _start = DateTime.Now;
            _stop = null;
            return this;
        }

        public StopWatch Stop()
        {
            _stop = DateTime.Now;
            return this;
        }

        public TimeSpan Elapsed
        {
            get
            {
                if (!_start.HasValue)
                {
                    throw new InvalidOperationException("StopWatch was not started");
                }

                var stop = _stop ?? DateTime.Now;

                return stop.Subtract(_start.Value);
            }
        }


    }
}
