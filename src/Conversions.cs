/*
 * Converts between text the user types, date strings stored as yyyy-MM-dd, and amounts held as
 * scaled long integers such as hundredths. Dates go in through ToDate, which normalises
 * day-month-year or year-month-day input and validates it with CheckDate, and come back out
 * through ToUserDate. Amounts go in through StringDecimalToLong and out through
 * LongToStringDecimal, TrimLongToStringDecimal or ConvertIntToDecimal. Rejected input gives an
 * empty string for dates and 0 for amounts instead of an error. The class keeps no state, so its
 * methods can be called in any order.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace Zalvofen
{
    class Conversions
    {
        /// <summary>
        /// Pads a one-digit part to two digits. A part of any other length becomes empty, which
        /// later makes CheckDate fail: month "123" turns "1-123-2001" into "2001--01", and that
        /// date is rejected.
        /// </summary>
        private static string ExtendDatePart(string inputDatePart)
        {
            if (inputDatePart.Length == 1)
            {
                // e.g. 1-1-2000 become 2000-01-01
                return "0" + inputDatePart;
            } else if (inputDatePart.Length == 2)
            {
                return inputDatePart;
            } else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Expects the three-part shape that ToDate builds. Rejects non-numeric parts, days outside
        /// 1–31, months outside 1–12, years before 2001, day 31 in April, June, September or
        /// November, and February days past 29, or past 28 when the year is not divisible by 4;
        /// 2024-02-29 passes and 2023-02-29 fails.
        /// </summary>
        private static Boolean CheckDate(string myDate)
        {
            string[] parts = myDate.Split('-');
            if (!int.TryParse(parts[0], out int year) || !int.TryParse(parts[1], out int mon) || !int.TryParse(parts[2], out int day))
            {
                return (false);
            }
            else if (day < 1 || day > 31)
            {
                return (false);
            } else if (mon < 1 || mon > 12)
            {
                return (false);
            }
            else if (year < 2001)
            {
                return (false);
            }
            else if ((mon == 4 || mon == 6 || mon == 9 || mon == 11) && day > 30)
            {
                return (false);
            }
            else if (mon == 2 && year % 4 == 0 && day > 29)
            {
                return (false);
            }
            else if (mon == 2 && year % 4 != 0 && day > 28)
            {
                return (false);
            }
            {
                // Reached only when none of the checks above failed; the braces form a plain
                // block, not an else.
                return (true);
            }
        }

        /// <summary>
        /// Reverses ToDate for display: "2021-03-05" becomes "5-3-2021", with leading zeros
        /// dropped. Only the length and the two dash positions are checked, so the parts themselves
        /// are not validated, and a part of "00" trims to empty.
        /// </summary>
        public static string ToUserDate(string inputDate)
        {
            if (inputDate.Length == 10 && inputDate[4] == '-' && inputDate[7] == '-')
            {
                string year = inputDate.Substring(0, 4);
                string mth = inputDate.Substring(5, 2).TrimStart(new char[] { '0' });
                string day = inputDate.Substring(8, 2).TrimStart(new char[] { '0' });
                string myDate = day + "-" + mth + "-" + year;
                return myDate;
            }
            else
            {
                return (string.Empty);
            }
        }

        /// <summary>
        /// Returns yyyy-MM-dd or an empty string. A four-character first part means the year comes
        /// first; otherwise the order is day-month-year, and a two-character year gets "20" in
        /// front, so "5-3-21" and "2021-3-5" both give "2021-03-05".
        /// </summary>
        public static string ToDate(string inputDate)
        {
            // remove hours from string if present
            int pos = inputDate.IndexOf(" ");
            if (pos > 0)
            {
                inputDate = inputDate.Substring(0, pos);
            }
            string[] parts = inputDate.Split(new[] { '-' });
            // The length test runs after the time has been cut off, so a full timestamp still fits
            // the limit of 10.
            if (parts.Count() != 3 || inputDate.Length > 10)
            {
                // assume proper format cant be made, so return empty string
                return (String.Empty);
            }
            // try to make date right
            string newDate;
            if (parts[0].Length == 4)
            {
                newDate = parts[0];                   // year
                newDate += "-" + ExtendDatePart(parts[1]);   // month
                newDate += "-" + ExtendDatePart(parts[2]);   // day
            } else
            {
                // day-month-year (4 or 2 digits), e.g. 1-1-2001 or 01-01-01 to become 2001-01-01
                if (parts[2].Length == 2)
                {
                    parts[2] = "20" + parts[2];
                }
                newDate = parts[2];                 // year
                newDate += "-" + ExtendDatePart(parts[1]);  // month
                newDate += "-" + ExtendDatePart(parts[0]);  // day
            }
            if (CheckDate(newDate))
            {
                return (newDate);
            } else
            {
                return (String.Empty);
            }
        }

        /// <summary>
        /// Pads the absolute value to at least numDigits + 1 digits so a digit always comes before
        /// the comma, then inserts the comma numDigits from the end: (-5, 2) goes "005", then
        /// "0,05", then "-0,05". No thousands separators are added. long.MinValue makes Math.Abs
        /// throw an OverflowException.
        /// </summary>
        public static string LongToStringDecimal(long amount, int numDigits)
        {
            // this function returns a decimal string with digits on the right side seperated by a comma
            string mySign = amount < 0 ? "-" : "";
            string myString = Math.Abs(amount).ToString();
            while (myString.Length < numDigits + 1)
            {
                myString = "0" + myString;
            }
            if (numDigits > 0)
            {
                myString = myString.Insert(myString.Length - numDigits, ",");
            }
            myString = mySign + myString;
            return (myString);
        }

        /// <summary>
        /// (150, 2) gives "1,5" and (100, 2) gives "1", because zeros are trimmed first and then a
        /// comma left at the end. With numDigits 0 no trimming is done, since trailing zeros there
        /// belong to the integer.
        /// </summary>
        public static string TrimLongToStringDecimal(long amount, int numDigits)
        {
            string myString = LongToStringDecimal(amount, numDigits);
            return numDigits > 0 ? myString.TrimEnd(new char[] { '0' }).TrimEnd(new char[] { ',' }) : myString;
        }

        /// <summary>
        /// Returns the number scaled by 10 to the power myNumberOfDecimals, reading a comma as the
        /// decimal mark and dots as thousands separators: ("2.571,7", 2) gives 257170. Extra
        /// decimals are cut and rounded half away from zero using the first dropped digit, so
        /// ("2,345", 2) gives 234 + 1 = 235 and ("-2,345", 2) gives -235. An empty string, any
        /// other character, a second comma, or text that long.TryParse rejects all give 0.
        /// </summary>
        public static long StringDecimalToLong(string myDecimalNumber, byte myNumberOfDecimals)
        {
            if (Regex.IsMatch(myDecimalNumber, @"^[-,.0123456789]+$"))
            {
                // dots in numbers are redundant and will be removed
                // e.g. "2.571,77" becomes "2571,77"
                myDecimalNumber = myDecimalNumber.Replace(".", "");
                if (myDecimalNumber.Count(x => x == ',') < 2)
                {
                    // there is at most one comma
                    int myPosComma = myDecimalNumber.IndexOf(",");
                    int roundup = 0;
                    if (myPosComma == -1)
                    {
                        // there is no comma, we append extra zeros
                        for (int i = 0; i < myNumberOfDecimals; i++)
                        {
                            myDecimalNumber += "0";
                        }
                    } else
                    {
                        // there is a comma, check count of decimal digits
                        int numCountDecimals = myDecimalNumber.Length - myPosComma - 1;
                        if (numCountDecimals < myNumberOfDecimals)
                        {
                            // if the count is lower, append zeros
                            for (int i = 0; i < myNumberOfDecimals - numCountDecimals; i++)
                            {
                                myDecimalNumber += "0";
                            }
                        } else if (numCountDecimals > myNumberOfDecimals)
                        {
                            // if it is higher, remove digits and round
                            if (int.Parse(myDecimalNumber[myPosComma + myNumberOfDecimals + 1].ToString()) >= 5)
                            {
                                if (myDecimalNumber[0] == '-')  // round away from zero
                                {
                                    roundup = -1;
                                }
                                else
                                {
                                    roundup = 1;
                                }
                            }
                            myDecimalNumber = myDecimalNumber.Substring(0, myPosComma + myNumberOfDecimals + 1);
                        }
                        // removing the comma
                        myDecimalNumber = myDecimalNumber.Replace(",", "");

                    }
                    long.TryParse(myDecimalNumber, out long myDecimalLong);
                    myDecimalLong += roundup;
                    return (myDecimalLong);
                } else
                {
                    // there are more than 1 commas, we assume the user/program made a failure
                    return (0);
                }
            } else
            {
                // the string contains illegal characters for decimals, so we return 0, so later we can modify that situation
                return (0);
            }
        }

        /// <summary>
        /// Divides by 10 to the power numberDigitsToStrip by cutting digits off the text form and
        /// rounding on the first cut digit: (12355, 2) gives 124 and (-12355, 2) gives -124. Zero
        /// padding makes small values round correctly, so (49, 2) becomes "049" and gives 0, while
        /// (50, 2) gives 1.
        /// </summary>
        public static long StripRedundantDigits(long myLongInput, byte numberDigitsToStrip)
        {
            // Strips the given number of digits from a long integer value, rounding half away from zero
            bool negNumber = (myLongInput < 0);
            string myString = Math.Abs(myLongInput).ToString();
            while (myString.Length <= numberDigitsToStrip)
            {
                myString = "0" + myString;
            }
            if (myString.Length > numberDigitsToStrip)
            {
                bool roundUp = myString[myString.Length - numberDigitsToStrip] >= '5';
                myString = myString.Substring(0, myString.Length - numberDigitsToStrip);
                long myNewLong = long.Parse(myString);
                if (roundUp)
                {
                    myNewLong += 1;
                }
                return (negNumber ? -myNewLong : myNewLong);
            } else
            {
                return (myLongInput);
            }
        }

        /// <summary>
        /// Turns a long of hundredths into a decimal amount, so 1250 gives 12.50.
        /// </summary>
        public static decimal ConvertIntToDecimal(long myInput)
        {
            decimal myDecimalAmount = decimal.Divide(Convert.ToDecimal(myInput), 100.0m);
            myDecimalAmount = decimal.Round(myDecimalAmount, 2, MidpointRounding.AwayFromZero);
            return (myDecimalAmount);
        }

        /// <summary>
        /// Clone copies the columns but not the rows, so every row is copied by hand, and a cell
        /// whose text is "0,00" is replaced by an empty string. The match uses the value's
        /// ToString, so it depends on the current culture and on the value's scale: a decimal 0.00
        /// only shows as "0,00" with a comma separator, and 0 without decimals shows as "0" and is
        /// kept.
        /// </summary>
        public static DataTable StripZero(DataTable myDataTable)
        {
            // we strip 0,00 values from the dataset, so it is like a clean table
            DataTable dataTableNew = myDataTable.Clone();
            foreach (DataRow myRow in myDataTable.Rows)
            {
                DataRow NewMyRow = dataTableNew.NewRow();
                for (int colnr = 0; colnr < myDataTable.Columns.Count; colnr++)
                {
                    if (myRow[colnr].ToString() == "0,00")
                    {
                        NewMyRow[colnr] = string.Empty;
                    }
                    else
                    {
                        NewMyRow[colnr] = myRow[colnr];
                    }
                }
                dataTableNew.Rows.Add(NewMyRow);
            }
            return (dataTableNew);
        }
    }
}
