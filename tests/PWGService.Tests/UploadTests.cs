/*
 * Checks upload calls through the server's events file, where each event is a ';'-separated line
 * of event name, serial number and values ending in '\n'. Matching from the leading ';' leaves out
 * whatever the line holds before the name. Also checks recovery permission by master and an
 * encrypt-decrypt round trip.
 */
using System;
using PWGSERVICE;
using Xunit;

namespace PWGService.Tests
{
    public class UploadTests
    {
        [Theory, BothClasses]
        public void Statistics_AreRecordedByTheServer(Type Kind)
        {
            string SN = StandIn.NewId("SN");
            dynamic Client = StandIn.SignedIn(Kind, SN);

            Assert.Equal(0, Client.UploadStatistics("M1", "ECU7"));
            Assert.Equal(0, Client.UploadSwFmwStatistics("sw 3.2", "fw 1.9"));
            Assert.Equal(0, Client.UploadDbDiffStatistics("M1", "diff 42"));

            string Events = StandIn.Events();
            Assert.Contains(";pwg_stat;" + SN + ";M1;ECU7\n", Events);
            Assert.Contains(";send_info;" + SN + ";sw 3.2;fw 1.9\n", Events);
            Assert.Contains(";pwg_stat_dbdiff;" + SN + ";M1;diff 42\n", Events);
        }

        [Fact]
        public void VersionsLogsFeedbackAndRecovery_AreRecordedByTheServer()
        {
            string SN = StandIn.NewId("SN");
            // Signed in under another serial, so each event is expected under the SN passed as an
            // argument, not under the client's own.
            CPWGService Client = StandIn.SignedIn(typeof(CPWGService), StandIn.NewId("SN"));

            Assert.Equal(0, Client.UploadFileSystemNandVersions(SN, "fs 5", "nand 6"));
            Assert.Equal(0, Client.SendLOG(SN, "E12", "timeout"));
            // Only the recorded event is checked here, not a return value.
            Client.Sfbk(SN, "CCD9");
            Assert.Equal(0, Client.RecoveryCompleted(SN, "M1", "OK"));

            string Events = StandIn.Events();
            Assert.Contains(";send_fs_nand_version;" + SN + ";fs 5;nand 6\n", Events);
            Assert.Contains(";send_log;" + SN + ";E12;timeout\n", Events);
            Assert.Contains(";sfbk;" + SN + ";CCD9\n", Events);
            Assert.Contains(";recovery_completed;" + SN + ";M1;OK\n", Events);
        }

        [Fact]
        public void IsSNEnabledToRecovery_OnlyForADeviceOfThatCoder()
        {
            string Master = StandIn.NewId("M"), SN = StandIn.NewId("SN");
            StandIn.Device(SN, Master, "U", "G1");
            // Made without signing in; the answer is 0 when the device's record names that master
            // and 1 for any other.
            CPWGService Client = new CPWGService(SN, "");

            Assert.Equal(0, Client.IsSNEnabledToRecovery(SN, Master));
            Assert.Equal(1, Client.IsSNEnabledToRecovery(SN, StandIn.NewId("M")));
        }

        [Fact]
        public void EncryptThenDecrypt_GivesTheInputBack()
        {
            // The default constructor, with no sign-in, is enough for Encrypt and Decrypt.
            CPWGToolService Client = new CPWGToolService();
            byte[] Plain = System.Text.Encoding.UTF8.GetBytes("dati riservati del dispositivo");
            byte[] Encrypted = null, Decrypted = null;

            Assert.Equal(0, Client.Encrypt(Plain, ref Encrypted));
            // The encrypted bytes must differ from the input, and Decrypt must give the input back
            // exactly.
            Assert.NotEqual(Plain, Encrypted);
            Assert.Equal(0, Client.Decrypt(Encrypted, ref Decrypted));
            Assert.Equal(Plain, Decrypted);
        }
    }
}
