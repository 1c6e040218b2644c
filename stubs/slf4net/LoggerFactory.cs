// Stand-in for the slf4net logging package, which no registry serves: only the members that
// BitbucKit.Net calls (ILogger.Debug, LoggerFactory.GetLogger), writing through System.Diagnostics.Trace.
namespace slf4net
{
    using System;
    using System.Diagnostics;

    public interface ILogger
    {
        void Debug(string message);
    }

    public static class LoggerFactory
    {
        public static ILogger GetLogger(Type type)
        {
            return new TraceLogger(type.FullName);
        }

        private sealed class TraceLogger : ILogger
        {
            private readonly string name;

            public TraceLogger(string name)
            {
                this.name = name;
            }

            public void Debug(string message)
            {
                Trace.WriteLine(message, "DEBUG " + name);
            }
        }
    }
}
