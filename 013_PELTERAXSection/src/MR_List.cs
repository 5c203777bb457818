/*
 * Builds a plain-text report made of free description lines followed by fixed-size grids of cells.
 * Each cell is formatted into an aligned string at the moment it is pushed. Callers get a table
 * from NewTable and fill it through Push or PushLine using 1-based row and column numbers. Dump
 * then writes the description lines, a blank line, and every table in creation order. The grid
 * holds only pre-padded text, so Dump simply joins the cells with commas.
 */
namespace PELTERA.XSection
{
    using System.Collections.Generic;
    using System.Text;

    public class MR_List
    {
        public List<string> Description { get; set; }

        public List<ListTable> Tables { get; }

        public MR_List()
        {
            this.Description = new List<string>();
            this.Tables = new List<ListTable>();
        }

        /// <summary>
        /// The table is registered before it is returned, so anything pushed into the returned
        /// object later still shows up in Dump.
        /// </summary>
        public ListTable NewTable(int width, int rowCount, int clmCount)
        {
            var table = new ListTable(width, rowCount, clmCount);

            this.Tables.Add(table);

            return table;
        }

        public string Dump()
        {
            var b = new StringBuilder();

            foreach (var desc in this.Description)
            {
                b.AppendLine(desc);
            }

            // Separates the description block from the tables, even when Description is empty.
            b.AppendLine();

            foreach (var table in this.Tables)
            {
                // Table Dump already ends each row with a newline, so this AppendLine leaves one
                // blank line after each table.
                b.AppendLine(table.Dump());
            }

            return b.ToString();
        }

        public class ListTable
        {
            /// <summary>
            /// Width is the alignment part of the composite format item. A positive value pads on
            /// the left to right-align, and a negative value left-aligns. Values longer than Width
            /// are never cut.
            /// </summary>
            public int Width { get; private set; }
            public int RowCount { get; private set; }
            public int ColumnCount { get; private set; }
            public string[,] Values { get; private set; }
            public string DefaultNumericalFormat { get; set; }

            public ListTable(int width, int rowCount, int clmCount)
            {
                this.Width = width;
                this.RowCount = rowCount;
                this.ColumnCount = clmCount;
                this.Values = new string[rowCount, clmCount];
                this.DefaultNumericalFormat = "F2";
            }

            /// <summary>
            /// Row and column are 1-based. A 0, or a value past RowCount or ColumnCount, throws
            /// IndexOutOfRangeException. With Width 6, "ab" is stored as four spaces followed by
            /// ab.
            /// </summary>
            public void Push(int row, int clm, string value)
            {
                var format = string.Format("{0" + string.Format(", {0}", this.Width) + "}", value);
                this.Values[row - 1, clm - 1] = format;
            }

            public void Push(int row, int clm, int value)
            {
                var format = string.Format("{0" + string.Format(", {0}", this.Width) + "}", value);
                this.Values[row - 1, clm - 1] = format;
            }

            public void Push(int row, int clm, double value, string format)
            {
                var format2 = string.Format("{0, " + $"{this.Width}:{format}" + "}", value);
                this.Values[row - 1, clm - 1] = format2;
            }

            /// <summary>
            /// Uses DefaultNumericalFormat. With Width 8 and the default F2, the item becomes "{0,
            /// 8:F2}", and 3.14159 is stored as four spaces followed by 3.14.
            /// </summary>
            public void Push(int row, int clm, double value)
            {
                var width = string.Format("{0}:{1}", this.Width, this.DefaultNumericalFormat);
                var value2 = string.Format("{0, " + $"{width}" + "}", value);
                this.Values[row - 1, clm - 1] = value2;
            }

            /// <summary>
            /// Fills consecutive columns of one row, starting at startClm. If the array runs past
            /// ColumnCount, the call throws partway and the earlier cells stay written.
            /// </summary>
            public void PushLine(int row, int startClm, string[] values)
            {
                int i = startClm;
                foreach (var value in values)
                {
                    this.Push(row, i, value);
                    i++;
                }
            }

            public void PushLine(int row, int startClm, int[] values)
            {
                int i = startClm;
                foreach (var value in values)
                {
                    this.Push(row, i, value);
                    i++;
                }
            }

            public void PushLine(int row, int startClm, double[] values)
            {
                int i = startClm;
                foreach (var value in values)
                {
                    this.Push(row, i, value);
                    i++;
                }
            }

            public void PushLine(int row, int startClm, double[] values, string format)
            {
                int i = startClm;
                foreach (var value in values)
                {
                    this.Push(row, i, value, format);
                    i++;
                }
            }

            /// <summary>
            /// Every cell, including the last in a row, is followed by a comma. Cells that were
            /// never pushed are null and print as empty, so an untouched 2 by 3 table dumps as two
            /// lines of ",,,".
            /// </summary>
            public string Dump()
            {
                var b = new StringBuilder();

                for (int row = 0; row < this.RowCount; row++)
                {
                    for (int clm = 0; clm < this.ColumnCount; clm++)
                    {
                        b.AppendFormat("{0},", this.Values[row, clm]);
                    }
                    b.AppendLine();
                }
                return b.ToString();
            }
        }
    }
}
