/*
 * Meant for a using block: it logs "Begin" with the message on construction and "End" with the
 * same message on Dispose.
 */
namespace Tiled2Unity
{
    using System;

    public class Logger : IDisposable
    {
        public Logger(string fmt, params object[] args)
            : this(string.Format(fmt, args))
        {
        }

        public Logger(string message)
        {
            this.message = message;
            Log.Report("[Tiled2Unity]Begin: {0}", this.message);
        }

        public void Dispose()
        {
            Log.Report("[Tiled2Unity]End: {0}", this.message);
        }

        private readonly string message;
    }
}
