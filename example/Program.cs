/*
 * Command-line example that prints either a filter's SQL condition or one calculation's result;
 * exit code 0 means success.
 */
using System;
using Misadex.SmartFiltering.ToSQL;

namespace Misadex.SmartFiltering.Example
{
    class Program
    {
        static int Main(string[] args)
        {
            try
            {
                // With "sql" the arguments are field, type name, input; otherwise they are type
                // name, input.
                Console.WriteLine(args[0] == "sql"
                    ? FilterToSQLConverter.Convert(args[3], args[1], Type.GetType(args[2], true))
                    : FilterConverter.Convert(args[2], Type.GetType(args[1], true)));
                return 0;
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                // Only the message is printed, with exit code 1.
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
