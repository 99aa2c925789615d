/*
 * Raises an event only when it has handlers, so callers need no null check of their own.
 */
using System;

namespace pelvimex.dvdcover.core
{
    internal static class EventTrigger<T>
        where T : EventArgs
    {
        public static void Invoke(EventHandler<T> eventToTrigger, object sender, T eventArgs)
        {
            if (eventToTrigger != null)
            {
                eventToTrigger.Invoke(sender, eventArgs);
            }
        }
    }
}
