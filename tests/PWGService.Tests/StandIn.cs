using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using PWGSERVICE;
using Xunit.Sdk;

namespace PWGService.Tests
{
    /// <summary>
    /// Runs a test once through each client class.
    /// </summary>
    public class BothClassesAttribute : DataAttribute
    {
        public override IEnumerable<object[]> GetData(MethodInfo testMethod)
        {
            yield return new object[] { typeof(CPWGService) };
            yield return new object[] { typeof(CPWGToolService) };
        }
    }

    /// <summary>
    /// Seeds the stand-in server's data folder (DATA_DIR, set by stubs/start) and signs clients in.
    /// Every test uses its own serial numbers, so tests running side by side don't meet.
    /// </summary>
    public static class StandIn
    {
        public static string Path(params string[] Parts)
        {
            string Root = Environment.GetEnvironmentVariable("DATA_DIR");
            if (string.IsNullOrEmpty(Root))
                throw new InvalidOperationException("DATA_DIR is not set: run the tests through stubs/start");
            List<string> All = new List<string> { Root };
            All.AddRange(Parts);
            return System.IO.Path.Combine(All.ToArray());
        }

        public static string NewId(string Prefix)
        {
            return Prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        public static void Write(string Text, params string[] Parts)
        {
            Write(System.Text.Encoding.UTF8.GetBytes(Text), Parts);
        }

        public static void Write(byte[] Data, params string[] Parts)
        {
            string File = Path(Parts);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(File));
            System.IO.File.WriteAllBytes(File, Data);
        }

        public static void Device(string SN, string Master, string License, string Group, string Created = "2026-01-01 00:00:00", int Credits = 0)
        {
            Write(string.Format("master={0}\nlicense={1}\ngroup={2}\ncreated={3}\ncredits={4}\n", Master, License, Group, Created, Credits), "devices", SN);
        }

        public static string Events()
        {
            return File.ReadAllText(Path("events"));
        }

        /// <summary>
        /// A client of the given class for SN, signed in as a host program does it.
        /// </summary>
        public static dynamic SignedIn(Type Kind, string SN, string Package = "")
        {
            dynamic Client = Activator.CreateInstance(Kind, SN, Package);
            long Seed = 0;
            if (Client.GetSignatureSeed(ref Seed) != 0 || Client.ValidateSignature(BitConverter.GetBytes(Seed)) != 0)
                throw new InvalidOperationException("sign-in failed");
            return Client;
        }
    }
}
