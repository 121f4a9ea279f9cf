/*
 * Evaluates the input as an arithmetic expression through a DataTable computed column and returns
 * the number as an invariant-culture string, so the decimal point is always a dot.
 */
using Misadex.SmartFiltering.Base;
using System;
using System.Data;
using System.Globalization;

namespace Misadex.SmartFiltering.ToSQL
{
    class CalculationParser : InputParser
    {
        public CalculationParser(string input, string fieldName, Type valueType) : base(input, fieldName, valueType)
        {
        }

        public override string Parse()
        {
            // Commas become dots so a decimal comma is accepted, e.g. "1,5*2" becomes "1.5*2" and
            // yields "3".
            OriginalInput = OriginalInput.Replace(',', '.');
            var calculationResult = evaluate(OriginalInput);
            return calculationResult.ToString(CultureInfo.InvariantCulture);
        }

        public override string[] ParseToArray()
        {
            throw new NotImplementedException();
        }

        private static double evaluate(string expression)
        {
            var loDataTable = new DataTable();
            var loDataColumn = new DataColumn("Eval", typeof(double), expression);
            loDataTable.Columns.Add(loDataColumn);
            // A row must exist before the computed column has a value to read back.
            loDataTable.Rows.Add(0);
            return (double)(loDataTable.Rows[0]["Eval"]);
        }
    }
}
