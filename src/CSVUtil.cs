/*
 * One pass walks the text with a single flag for being inside quotes. A comma outside quotes
 * closes the current field, and a newline hands the gathered fields to EndRow. EndRow runs once
 * more after the loop for the last row. Rows are jagged: each has one more field than it had
 * unquoted commas.
 */
using System.Collections.Generic;
using System.Text;

// Splits CSV text into rows of fields; quoted fields may hold commas, line breaks and doubled quotes.
// Blank lines are left out.
public static class CSVUtil
{
    public static string[][] SplitCSV(string text)
    {
        List<string[]> rows = new List<string[]>();
        List<string> fields = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (quoted)
            {
                // Inside quotes, a doubled quote adds one literal quote and skips its twin. A lone
                // quote only ends the quoted part, so later text keeps joining the same field; for
                // example "a"b gives ab.
                if (c != '"')
                    field.Append(c);
                else if (i + 1 < text.Length && text[i + 1] == '"')
                    field.Append(text[++i]);
                else
                    quoted = false;
            }
            else if (c == '"')
                quoted = true;
            else if (c == ',')
            {
                fields.Add(field.ToString());
                field.Length = 0;
            }
            else if (c == '\n')
                EndRow(rows, fields, field);
            else if (c != '\r')
                field.Append(c);
        }
        EndRow(rows, fields, field);
        return rows.ToArray();
    }

    private static void EndRow(List<string[]> rows, List<string> fields, StringBuilder field)
    {
        fields.Add(field.ToString());
        field.Length = 0;
        // A row of one empty field counts as a blank line and is dropped, while a line holding
        // just a comma has two fields and is kept. Empty text reaches here once with one empty
        // field, so SplitCSV returns an empty array.
        if (fields.Count > 1 || fields[0].Length > 0)
            rows.Add(fields.ToArray());
        fields.Clear();
    }
}
