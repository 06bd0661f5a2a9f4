// Stand-in for the disc's installer, setup.exe, which this project does not hold.
// It installs nothing: it prints the argument line it was started with and appends it,
// as one line, to setup.log in its working folder.
using System;
using System.IO;

namespace setup
{
    static class Program
    {
        static void Main(string[] args)
        {
            string line = string.Join(" ", args);
            Console.WriteLine(line);
            File.AppendAllText("setup.log", line + Environment.NewLine);
        }
    }
}
