using System;
using Telbenor.Base;

namespace TelbenorExample
{
    /// <summary>
    /// Starts a stand-in reader on loopback, writes a user entry and a template to it, and reads
    /// both back.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            TelbenorReader.Reader reader = new TelbenorReader.Reader(0, 1234, 1);
            reader.Start();

            DeviceConnection conn = new DeviceConnection();
            Commands commands = new Commands(8000, 0, conn);
            // CheckLive is sent only once TcpConnect succeeds; 1234 and 1 go in as password and
            // machine id, the same numbers the reader was built with.
            if (!conn.TcpConnect("127.0.0.1", reader.Port, 1234, 1) || !commands.CheckLive())
            {
                Console.WriteLine("Connect failed: {0}", conn.LastShortResult);
                return 1;
            }
            Console.WriteLine("Connected, firmware version {0:X8}", conn.Version);

            commands.gFpEnumerate[5].ID = 1001;
            commands.gFpEnumerate[5].Valid = 1;
            // Each byte is its index cut to 8 bits, so index 1403 holds 123, which the read-back
            // should print.
            for (int i = 0; i < commands.gFpTemplate.Length; i++)
                commands.gFpTemplate[i] = (byte)i;
            Console.WriteLine("EnumerateOneWrite: {0}", commands.EnumerateOneWrite(5));
            Console.WriteLine("TemplateEnroll: {0}", commands.TemplateEnroll(5));

            // Resetting both buffers means the printed values can only come from the reader's
            // replies.
            commands.gFpEnumerate[5] = new Protocol.FP_ENUMERATE();
            commands.gFpTemplate = new byte[1404];
            Console.WriteLine("EnumerateOneRead: {0}", commands.EnumerateOneRead(5));
            Console.WriteLine("TemplateIndexRead: {0}", commands.TemplateIndexRead(5));
            Console.WriteLine("Read back: user {0}, valid {1}, template of {2} bytes ending {3}",
                commands.gFpEnumerate[5].ID, commands.gFpEnumerate[5].Valid,
                commands.gFpTemplate.Length, commands.gFpTemplate[1403]);

            conn.Close();
            reader.Stop();
            return 0;
        }
    }
}
