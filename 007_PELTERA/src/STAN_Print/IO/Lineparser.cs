/*
 * Splits one line on every comma and trims spaces, then double quotes, from each field. It keeps
 * the fields in the inherited Values list and returns them as an array.
 */
using System;
using System.Linq;

namespace PELTERA.STAN_Print.IO
{
    public class LineParser : csv
    {
        public string[] GetItems(string line)
        {
            Values = line.Split(",".ToCharArray()).Select((item) =>
            {
                item = item.Trim();
                item = item.Trim('"');
                return item;
            }).ToList();
            return Values.ToArray();
        }
    }
}
