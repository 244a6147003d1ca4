using System;
using System.Threading;

namespace SyriroUtilities
{
    /// <summary>
    /// Runs an action again when it throws: numberOfRetries retries, so numberOfRetries + 1
    /// attempts in all, with delay_ms between them. The exception of the last attempt is thrown on.
    /// </summary>
    public static class Redundance
    {
        public static void Retry(Action action, int numberOfRetries, int delay_ms)
        {
            Retry(() =>
            {
                action();
                return true;
            }, numberOfRetries, delay_ms);
        }

        public static T Retry<T>(Func<T> function, int numberOfRetries, int delay_ms)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    return function();
                }
                catch (Exception) when (attempt < numberOfRetries)
                {
                    Thread.Sleep(delay_ms);
                }
            }
        }
    }
}
