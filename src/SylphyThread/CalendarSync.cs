namespace SylphyThread
{
    using System;
    using System.Collections.Generic;
    using GoogleCalendar;

    /// <summary>
    /// The managed side of the calendar sync that the back end holds: the signed-in account, the
    /// events it keeps, and the events that the tasks add to it.
    /// </summary>
    public class CalendarSync
    {
        private CalendarAccount account;

        /// <summary>Signs in; throws with the calendar's message when it refuses.</summary>
        public void Login(string username, string password)
        {
            this.account = CalendarAccount.SignIn(username, password);
        }

        /// <summary>Adds an event to the calendar and returns its id.</summary>
        public string AddEvent(string title, DateTime start)
        {
            return this.Account().AddEvent(title, start).Id;
        }

        /// <summary>The events of the calendar.</summary>
        public IList<CalendarEvent> GetEvents()
        {
            return this.Account().Events();
        }

        private CalendarAccount Account()
        {
            if (this.account == null)
            {
                throw new InvalidOperationException("Log in to the calendar before syncing.");
            }
            return this.account;
        }
    }
}
