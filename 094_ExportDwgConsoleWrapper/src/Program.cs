/*
 * Reads the JSON file named by the second argument into an ExportHandler and writes DXF or DWG
 * from it.
 */
using System;

namespace ExportDwgConsoleWrapper
{
    class Program
    {
        static void Main(string[] args)
        {
            // With fewer than two arguments, the program prints the usage text to stderr and ends
            // without writing anything.
            if(args.Length < 2)
            {
                Console.Error.WriteLine("Missing parameters. usage: ExportDwgConsoleWrapper (dxf|dwg) pathToJson");
                return;
            }
            var handler = Newtonsoft.Json.JsonConvert.DeserializeObject<ExportDwgConsoleWrapper.ExportHandler>(System.IO.File.ReadAllText(args[1]));
            // The comparison is case-sensitive, so "DXF" or any other value produces DWG.
            if (args[0] == "dxf")
            {
                handler.WriteDxf();
            }
            else
            {
                handler.WriteDwg();
            }
        }
    }
}
