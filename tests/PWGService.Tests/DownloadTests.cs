/*
 * Tests update-package and original-file downloads by writing files into the server's data folder
 * under upd/package/version/kind/name and ori/code, signing a client in, and comparing what comes
 * back byte for byte. Each test takes new ids from NewId, so its folders are its own.
 * MakeDownloadList must run before DownloadFile, because the s_UPDFILEINFO entries it fills are
 * what DownloadFile takes. Most tests run through both client classes; DownloadOriFileVR is called
 * on CPWGService only.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PWGSERVICE;
using Xunit;

namespace PWGService.Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// A fixed seed gives the same bytes on every run, and a different seed gives other bytes
        /// of the same length, which the changed-file test relies on.
        /// </summary>
        static byte[] RandomBytes(int Length, int Seed)
        {
            byte[] Data = new byte[Length];
            new Random(Seed).NextBytes(Data);
            return Data;
        }

        [Theory, BothClasses]
        public void Update_ListsThePackage_AndDownloadsEachFileByteForByte(Type Kind)
        {
            string Package = StandIn.NewId("PKG");
            // The test expects the list in the order big.bin, then note.txt, with Length equal to
            // the byte count written, 150000 for Big.
            byte[] Big = RandomBytes(150000, 1), Small = Encoding.ASCII.GetBytes("versione 2.1\n");
            StandIn.Write(Big, "upd", Package, "2.1", "BIN", "big.bin");
            StandIn.Write(Small, "upd", Package, "2.1", "DOC", "note.txt");
            dynamic Client = StandIn.SignedIn(Kind, StandIn.NewId("SN"), Package);

            List<s_UPDFILEINFO> Files = new List<s_UPDFILEINFO>();
            string Version = "";
            // Zero means success; both ref arguments are filled, and Version is expected to be the
            // version folder's name, "2.1".
            Assert.Equal(0, Client.MakeDownloadList(ref Files, ref Version));
            Assert.Equal("2.1", Version);
            Assert.Equal(new[] { "big.bin", "note.txt" }, Files.ConvertAll(f => f.Name).ToArray());
            Assert.Equal(150000, Files[0].Length);

            // Data is passed by ref and replaced on each call, so the second assert shows the
            // small file's bytes in place of Big's, not added after them.
            byte[] Data = null;
            Assert.Equal(0, Client.DownloadFile(Files[0], ref Data));
            Assert.Equal(Big, Data);
            Assert.Equal(0, Client.DownloadFile(Files[1], ref Data));
            Assert.Equal(Small, Data);
        }

        [Theory, BothClasses]
        public void Update_FailsForAnUnknownPackage_AndForAFileChangedAfterTheList(Type Kind)
        {
            dynamic Unknown = StandIn.SignedIn(Kind, StandIn.NewId("SN"), StandIn.NewId("NOPKG"));
            List<s_UPDFILEINFO> Files = new List<s_UPDFILEINFO>();
            string Version = "";
            // A package id with no folder under upd gives UPD_FILE_NA from the list call itself.
            Assert.Equal((int)WBS_ERROR.UPD_FILE_NA, Unknown.MakeDownloadList(ref Files, ref Version));

            string Package = StandIn.NewId("PKG");
            StandIn.Write(RandomBytes(70000, 2), "upd", Package, "1.0", "BIN", "fw.bin");
            dynamic Client = StandIn.SignedIn(Kind, StandIn.NewId("SN"), Package);
            // The list is made against the first content of fw.bin, before it is rewritten.
            Assert.Equal(0, Client.MakeDownloadList(ref Files, ref Version));
            // same length, other bytes: every segment matches its own MD5, the whole file not the list's
            StandIn.Write(RandomBytes(70000, 3), "upd", Package, "1.0", "BIN", "fw.bin");
            byte[] Data = null;
            // DownloadFile answers ERR_GENERIC here, not the bytes of either version.
            Assert.Equal((int)WBS_ERROR.ERR_GENERIC, Client.DownloadFile(Files[0], ref Data));
        }

        [Theory, BothClasses]
        public void OriFile_IsDownloaded_OrFileNotExistForAnUnknownCode(Type Kind)
        {
            string Code = StandIn.NewId("CAL");
            byte[] Ori = RandomBytes(70000, 4);
            StandIn.Write(Ori, "ori", Code);
            // Signed in with no package, since only the ori folder is read.
            dynamic Client = StandIn.SignedIn(Kind, StandIn.NewId("SN"));

            byte[] Data = null;
            Assert.Equal(0, Client.DownloadOriFile(Code, "M1", ref Data));
            Assert.Equal(Ori, Data);
            // A code with no file under ori gives ER22.
            Assert.Equal((int)WBS_ERROR.ER22, Client.DownloadOriFile(StandIn.NewId("NOCAL"), "M1", ref Data));
        }

        [Fact]
        public void OriFileVR_IsFoundFromTheIdentificationFile()
        {
            string Code = StandIn.NewId("CAL");
            byte[] Ori = RandomBytes(3000, 5);
            StandIn.Write(Ori, "ori", Code);
            CPWGService Client = StandIn.SignedIn(typeof(CPWGService), StandIn.NewId("SN"));

            byte[] Data = null;
            string Name = null;
            // The identification bytes carry the code as their first CRLF line, followed by
            // another line; the file is found from that code and Name comes back as the relative
            // path "ori/" plus the code.
            Assert.Equal(0, Client.DownloadOriFileVR("M1", Encoding.ASCII.GetBytes(Code + "\r\nECU 1037\r\n"), ref Data, ref Name));
            Assert.Equal(Ori, Data);
            Assert.Equal("ori/" + Code, Name);
            // An identification whose code has no file gives ER22, as DownloadOriFile does.
            Assert.Equal((int)WBS_ERROR.ER22, Client.DownloadOriFileVR("M1", Encoding.ASCII.GetBytes("NOCAL\r\n"), ref Data, ref Name));
        }
    }
}
