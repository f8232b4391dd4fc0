/*
 * Runs a command-line localiser: it loads settings and the dictionary, applies the language from
 * the first argument, prints each later argument localised as a file or translated as a word, then
 * prints the check result and saves the settings.
 */
using System;
using System.IO;
using FlowStudio;

namespace Example
{
    static class Program
    {
        // Example.exe LANGUAGE ITEM...: an ITEM that names a file is localised, any other is translated
        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: Example.exe LANGUAGE ITEM...");
                return;
            }

            Baby.Load();
            XDictionary.Load();
            // Set after Load, so the argument replaces the language read from the settings file.
            Baby.language = args[0];

            for (int i = 1; i < args.Length; i++)
            {
                if (File.Exists(args[i]))
                {
                    Console.WriteLine(XDictionary._L(File.ReadAllText(args[i], Baby.coder)));
                }
                else
                {
                    Console.WriteLine(XDictionary._X(args[i], true));
                }
            }

            Console.WriteLine("verified: " + Baby.Verified());
            Baby.Save();
        }
    }
}
