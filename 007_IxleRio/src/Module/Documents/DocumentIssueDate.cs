/*
 * Parses an issue date written as a four-digit year, a slash and a one- or two-digit month into
 * Date, Year and Month, with Display formatting it back as yyyy/MM. Input that is blank, does not
 * match the pattern or is not a real month leaves the defaults: DateTime's default value, Year 0
 * and Month 0.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace IxleRio.Module.Documents
{
    public class DocumentIssueDate
    {
        public const string format = "yyyy/MM";

        public DateTime Date { get; private set; }
        public int Year { get; private set; }
        public int Month { get; private set; }

        public string Display
        {
            get
            {
                // Uses the invariant culture, so the '/' in the format prints as a slash whatever
                // the local date separator is; an unparsed instance displays "0001/01".
                return this.Date.ToString(format, DateTimeFormatInfo.InvariantInfo);
            }
        }

        public DocumentIssueDate(string date = null)
        {
            if (string.IsNullOrWhiteSpace(date)) return;
            // Requires four year digits and one or two month digits: "2020/3" passes, while "20/3"
            // or "2020-03" leave the defaults.
            if (!Regex.IsMatch(date, @"^\d{4}/\d{1,2}$")) return;
            // Accepts both zero-padded and unpadded months, and rejects month values such as 0 or
            // 13 that pass the pattern.
            if (DateTime.TryParseExact(date,
                new[] { format, "yyyy/M" }, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AssumeLocal, out DateTime d))
            {
                this.Date = d;
                this.Year = this.Date.Year;
                this.Month = this.Date.Month;
            }
        }

        /// <summary>
        /// Joins the parts with a slash, so "2020" and "3" parse as March 2020.
        /// </summary>
        public DocumentIssueDate(string issueYear, string issueMonth) : this(issueYear + "/" + issueMonth) { }

        /// <summary>
        /// Integers are formatted without padding, so year 99 gives "99/1", which fails the
        /// four-digit pattern and leaves the defaults.
        /// </summary>
        public DocumentIssueDate(int issueYear, int issueMonth) : this(string.Format("{0}/{1}", issueYear, issueMonth)) { }      
    }
}
