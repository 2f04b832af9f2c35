/*
 * Runs one CPWGService session from the command line. It connects with the serial number and
 * package, then signs in by hashing the seed it receives. It then fetches the package's file list,
 * writes each file under FOLDER/Environment/Name and reads the credit count. Every step returns an
 * integer code that goes through Report, and the first nonzero code ends the run with exit code 1;
 * too few arguments give 2 and success gives 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using PWGSERVICE;

namespace PWGServiceExample
{
    /// <summary>
    /// Does a host program's part: signs in, downloads an update package and reads the credits.
    /// Usage: Example.exe SERIAL_NUMBER PACKAGE [FOLDER]
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Example.exe SERIAL_NUMBER PACKAGE [FOLDER]");
                return 2;
            }
            // A relative folder, including the default, resolves against the current working
            // directory when files are written.
            string Folder = args.Length > 2 ? args[2] : "downloads";
            TRANSLATE.Translate LOC = new TRANSLATE.Translate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "it.lng"));
            using (CPWGService Service = new CPWGService(args[0], args[1]))
            {
                Service.SetTranslate(LOC);
                Console.WriteLine("Connected: " + Service.IsConnected());

                // the host signs the seed it receives
                long Seed = 0;
                int Code = Service.GetSignatureSeed(ref Seed);
                // The signature is only attempted when the seed call returned 0; otherwise the
                // seed's own error code is reported as the sign-in failure.
                if (Code == 0)
                    using (SHA256 Sha = SHA256.Create())
                        Code = Service.ValidateSignature(Sha.ComputeHash(BitConverter.GetBytes(Seed)));
                if (!Report(Service, "Sign-in", Code))
                    return 1;

                List<s_UPDFILEINFO> Files = new List<s_UPDFILEINFO>();
                string Version = "";
                if (!Report(Service, "Download list", Service.MakeDownloadList(ref Files, ref Version)))
                    return 1;
                Console.WriteLine("Package {0} {1}: {2} files", args[1], Version, Files.Count);
                foreach (s_UPDFILEINFO Info in Files)
                {
                    byte[] Data = null;
                    if (!Report(Service, "Download " + Info.Name, Service.DownloadFile(Info, ref Data)))
                        return 1;
                    string Target = Path.Combine(Folder, Info.Environment, Info.Name);
                    // Creates any missing parent folders of the target path, so nested Environment
                    // folders need not exist beforehand.
                    Directory.CreateDirectory(Path.GetDirectoryName(Target));
                    File.WriteAllBytes(Target, Data);
                    Console.WriteLine("  {0} ({1} bytes)", Target, Data.Length);
                }

                int Credits = 0;
                if (!Report(Service, "Credits", Service.GetCreditsPro(ref Credits)))
                    return 1;
                Console.WriteLine("  {0} credits", Credits);
            }
            return 0;
        }

        /// <summary>
        /// Prints OK for code 0; any other code is shown as the service's ErrorText with the number
        /// in brackets.
        /// </summary>
        static bool Report(CPWGService Service, string Step, int Code)
        {
            Console.WriteLine("{0}: {1}", Step, Code == 0 ? "OK" : Service.ErrorText(Code) + " (" + Code + ")");
            return Code == 0;
        }
    }
}
