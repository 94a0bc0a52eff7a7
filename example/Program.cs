using System;
using CeReader;

class Program
{
    static void Main(string[] args)
    {
        // The first argument is the port number; byte.Parse throws unless it is a whole number
        // from 0 to 255.
        byte port = byte.Parse(args[0]);
        if (!Barcode.InitModule())
        {
            Console.WriteLine("No scanner found.");
            return;
        }
        Common.PortOn(port);
        // An empty string from Scan ends the loop.
        for (string code = Barcode.Scan(); code != string.Empty; code = Barcode.Scan())
        {
            Console.WriteLine(code);
        }
        Common.PortOff(port);
        Common.SerialPortSwitch_Ex(port);
        Barcode.FreeModule();
    }
}
