/*
 * Parses a timestamp out of log text into a DateTime. getDate expects "yyyy-MM-dd HH:mm:ss" and
 * getErrorDate expects "HH:mm:ss yyyy-Mon-dd" with a three-letter month name. Both use the first
 * match found anywhere in the string, lower a seconds value of 60 to 59, and throw when nothing
 * matches.
 */
using System;
using System.Text.RegularExpressions;

namespace DvmCvsViewer
{
	/// <summary>
	/// contains methods for creating a DateTimeObject from a string.
	/// </summary>
	class DateSystem
	{
		/// <summary>
		/// Extracts the date from a string.
		/// </summary>
		/// <param name="timeDate">The string containing the date</param>
		/// <returns>The extracted date</returns>
		public DateTime getDate(string timeDate)
		{
			// Groups 1 to 6 are year, month, day, hour, minute and second, and any text around the
			// match is ignored.
			Match match = Regex.Match(timeDate, "(\\d\\d\\d\\d)-(\\d\\d)-(\\d\\d) (\\d\\d):(\\d\\d):(\\d\\d)");
			int year, month, day, hour, min, sec;
			if (match.Success)
			{
				year = int.Parse(match.Groups[1].ToString());
				month = int.Parse(match.Groups[2].ToString());
				day = int.Parse(match.Groups[3].ToString());
				hour = int.Parse(match.Groups[4].ToString());
				min = int.Parse(match.Groups[5].ToString());
				sec = int.Parse(match.Groups[6].ToString());
				// DateTime rejects a second of 60, so "23:59:60" becomes 23:59:59 instead of
				// failing.
				if (sec == 60)
				{
					sec--;
				}
			}
			else
			{
				throw new Exception("Can't read the date");
			}
			// A match that is out of range, such as month 13, still makes this constructor throw.
			return new DateTime(year, month, day, hour, min, sec);
		}


		/// <summary>
		/// Extracts the date from a string.
		/// </summary>
		/// <param name="timeDate">The string containing the date</param>
		/// <returns>The extracted date</returns>
		public DateTime getErrorDate(string timeDate)
		{
			// The groups here are ordered hour, minute, second, year, month name, day.
			Match match = Regex.Match(timeDate, "(\\d\\d):(\\d\\d):(\\d\\d) (\\d\\d\\d\\d)-([A-Za-z]{3})-(\\d\\d)");
			int year, month, day, hour, min, sec;
			if (match.Success)
			{
				year = int.Parse(match.Groups[4].ToString());
				// The comparison is case-sensitive, so "jan" or an unknown name falls to the
				// default and gives January instead of failing.
				switch (match.Groups[5].ToString())
				{
					case "Jan":
						month = 1;
						break;
					case "Feb":
						month = 2;
						break;
					case "Mar":
						month = 3;
						break;
					case "Apr":
						month = 4;
						break;
					case "May":
						month = 5;
						break;
					case "Jun":
						month = 6;
						break;
					case "Jul":
						month = 7;
						break;
					case "Aug":
						month = 8;
						break;
					case "Sep":
						month = 9;
						break;
					case "Oct":
						month = 10;
						break;
					case "Nov":
						month = 11;
						break;
					case "Dec":
						month = 12;
						break;
					default:
						month = 1;
						break;
				}
				day = int.Parse(match.Groups[6].ToString());
				hour = int.Parse(match.Groups[1].ToString());
				min = int.Parse(match.Groups[2].ToString());
				sec = int.Parse(match.Groups[3].ToString());
				if (sec == 60)
				{
					sec--;
				}
			}
			else
			{
				throw new Exception("Can't read the date");
			}
			return new DateTime(year, month, day, hour, min, sec);
		}
	}
}
