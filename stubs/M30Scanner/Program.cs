// Stand-in for the M30 barcode scanner's bridge program (not the real one), written for this
// project: serves the named pipe "M30Scanner" and writes each line read from standard input to the
// connected reader, ending it with CR LF. When the reader has gone (found on the next write) the
// next connection gets that line; end of input ends the program.
using System;
using System.IO;
using System.IO.Pipes;

namespace M30Scanner
{
    internal static class Program
    {
        // The next instance is made before the old one is closed, so a reader that connects
        // meanwhile waits for it instead of being dropped (Mono shares one socket per pipe name).
        private static NamedPipeServerStream NewPipe() =>
            new NamedPipeServerStream("M30Scanner", PipeDirection.Out, NamedPipeServerStream.MaxAllowedServerInstances);

        private static void Main()
        {
            string line = null;
            var pipe = NewPipe();
            while (true)
            {
                pipe.WaitForConnection();
                var writer = new StreamWriter(pipe);
                try
                {
                    while ((line = line ?? Console.ReadLine()) != null)
                    {
                        writer.Write(line + "\r\n");
                        writer.Flush();
                        line = null;
                    }
                    pipe.Dispose();
                    return;
                }
                catch (IOException)
                {
                }
                var next = NewPipe();
                pipe.Dispose();
                pipe = next;
            }
        }
    }
}
