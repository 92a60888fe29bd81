// Stand-in for Google's calendar service and its sign-in, which can't be reached from here. The
// sign-in refuses only an empty user name or password; each account's events (id, start, title)
// are kept in the file calendar-<user name>.txt in the working directory, a tab-separated line each.
namespace GoogleCalendar
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    public class CalendarEvent
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public DateTime Start { get; set; }
    }

    public class CalendarAccount
    {
        private const string StartFormat = "yyyy-MM-dd HH:mm";

        private readonly string file;

        private CalendarAccount(string file)
        {
            this.file = file;
        }

        public static CalendarAccount SignIn(string username, string password)
        {
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            {
                throw new UnauthorizedAccessException("The calendar refused the sign-in: give a user name and a password.");
            }
            return new CalendarAccount("calendar-" + username + ".txt");
        }

        public IList<CalendarEvent> Events()
        {
            if (!File.Exists(this.file))
            {
                return new List<CalendarEvent>();
            }
            return File.ReadAllLines(this.file)
                .Select(line => line.Split(new[] { '\t' }, 3))
                .Where(fields => fields.Length == 3)
                .Select(fields => new CalendarEvent { Id = fields[0], Start = DateTime.ParseExact(fields[1], StartFormat, CultureInfo.InvariantCulture), Title = fields[2] })
                .ToList();
        }

        public CalendarEvent AddEvent(string title, DateTime start)
        {
            var added = new CalendarEvent { Id = Guid.NewGuid().ToString("N"), Title = title, Start = start };
            File.AppendAllText(this.file, added.Id + "\t" + start.ToString(StartFormat, CultureInfo.InvariantCulture) + "\t" + title + "\n");
            return added;
        }
    }
}
