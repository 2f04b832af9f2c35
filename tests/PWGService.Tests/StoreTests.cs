/*
 * Each test gets a new master with three licence types, two groups and three devices under new
 * ids: MasterSN with licence C in G1 and 20 credits, UserSN with U in G1, and ProSN with P in G2
 * and 4 credits. Tests sign in as MasterSN and check how the client reads configuration, licence
 * counts, groups, products and credits back from these records.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PWGSERVICE;
using Xunit;

namespace PWGService.Tests
{
    /// <summary>
    /// Configurations, licences, groups, devices and credits, on a master seeded for each test.
    /// </summary>
    public class StoreTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so these initializers give every test its own
        /// ids and folders.
        /// </summary>
        string Master = StandIn.NewId("M"), MasterSN = StandIn.NewId("MSN"), UserSN = StandIn.NewId("USN"), ProSN = StandIn.NewId("PSN");

        public StoreTests()
        {
            // Licence lines are ID;Description and group lines ID;Description;Credits, as the
            // GetGroups and GetProductList asserts read them back.
            StandIn.Write("U;User\nP;Pro\nC;Decoder\n", "masters", Master, "licenses");
            StandIn.Write("G1;Officina;10\nG2;Flotta;5\n", "masters", Master, "groups");
            StandIn.Device(MasterSN, Master, "C", "G1", "2026-02-01 08:00:00", 20);
            StandIn.Device(UserSN, Master, "U", "G1", "2026-03-01 09:30:00");
            StandIn.Device(ProSN, Master, "P", "G2", "2025-06-01 00:00:00", 4);
        }

        [Theory, BothClasses]
        public void Configuration_IsBuiltFromTheRecord_AndLeftNowhereOnTheServer(Type Kind)
        {
            dynamic Client = StandIn.SignedIn(Kind, MasterSN);
            // Built from UserSN's record as CRLF lines; TEMPLATE is empty because no template name
            // was uploaded in this test.
            string Expected = "SN=" + UserSN + "\r\nLICENSE=U\r\nGROUP=G1\r\nTEMPLATE=\r\n";

            byte[] Data = null;
            Assert.Equal(0, Client.DownloadCFG(Master, MasterSN, UserSN, ref Data));
            Assert.Equal(Expected, Encoding.ASCII.GetString(Data));
            // No file under cfg is expected to stay behind once the configuration has been
            // downloaded.
            Assert.False(System.IO.File.Exists(StandIn.Path("cfg", UserSN)));

            Assert.Equal(0, Client.DownloadCfgDecoder(MasterSN, ref Data));
            Assert.StartsWith("SN=" + MasterSN + "\r\nLICENSE=C\r\n", Encoding.ASCII.GetString(Data));
            Assert.False(System.IO.File.Exists(StandIn.Path("cfg", MasterSN)));

            // A file written under cfg for ProSN is returned as it stands and then removed.
            StandIn.Write("configurazione pronta", "cfg", ProSN);
            Assert.Equal(0, Client.DownloadCfgDevice(ProSN, ref Data));
            Assert.Equal("configurazione pronta", Encoding.ASCII.GetString(Data));
            Assert.False(System.IO.File.Exists(StandIn.Path("cfg", ProSN)));
        }

        [Theory, BothClasses]
        public void Configuration_FailsForADeviceOfAnotherMaster_OrWithNoneGenerated(Type Kind)
        {
            dynamic Client = StandIn.SignedIn(Kind, MasterSN);
            byte[] Data = null;
            // A master id that is not UserSN's master gives ER01.
            Assert.Equal((int)WBS_ERROR.ER01, Client.DownloadCFG(StandIn.NewId("M"), MasterSN, UserSN, ref Data));
            // UserSN has no file under cfg, so ER22.
            Assert.Equal((int)WBS_ERROR.ER22, Client.DownloadCfgDevice(UserSN, ref Data));
        }

        [Theory, BothClasses]
        public void GetLic_CountsTheAssignedLicences(Type Kind)
        {
            // An extra U device in G2 makes the counts U 2, P 1 and C 1, listed in the order of
            // the licences file.
            StandIn.Device(StandIn.NewId("USN"), Master, "U", "G2");
            dynamic Client = StandIn.SignedIn(Kind, MasterSN);

            List<s_LICENSE> Licenses = null;
            Assert.Equal(0, Client.GetLic(Master, ref Licenses));
            Assert.Equal(new[] { "U:2", "P:1", "C:1" }, Licenses.ConvertAll(l => l.ID + ":" + l.Count).ToArray());
        }

        [Theory, BothClasses]
        public void GetGroups_ListsTheGroups_AndER20ForAMasterWithNone(Type Kind)
        {
            dynamic Client = StandIn.SignedIn(Kind, MasterSN);
            List<s_GROUP> Groups = null;
            Assert.Equal(0, Client.GetGroups(Master, ref Groups));
            Assert.Equal(new[] { "G1:Officina:10", "G2:Flotta:5" }, Groups.ConvertAll(g => g.ID + ":" + g.Description + ":" + g.Credits).ToArray());

            string Empty = StandIn.NewId("M");
            StandIn.Write("U;User\n", "masters", Empty, "licenses");
            // A master with a licences file but no groups file gives ER20, and Groups is set to an
            // empty list rather than left null.
            Assert.Equal((int)WBS_ERROR.ER20, Client.GetGroups(Empty, ref Groups));
            Assert.Empty(Groups);
        }

        [Theory, BothClasses]
        public void GetProductList_ShowsTheDevicesSinceTheDate_WithTheStoredTemplate(Type Kind)
        {
            dynamic Client = StandIn.SignedIn(Kind, MasterSN);
            // The name is 8 + 250 = 258 characters; the product list hands it back cut to 200.
            Assert.Equal(0, Client.UploadTemplateName(Master, UserSN, "Officina_" + new string('x', 250)));

            List<s_PRODUCT> Products = null;
            // ProSN's record was created before the given date and is left out, so only MasterSN
            // and UserSN come back, in that order.
            Assert.Equal(0, Client.GetProductList(Master, new DateTime(2026, 1, 1), ref Products));
            Assert.Equal(new[] { MasterSN, UserSN }, Products.ConvertAll(p => p.DeviceSN).ToArray());

            s_PRODUCT MasterRow = Products[0], UserRow = Products[1];
            Assert.Equal("C", MasterRow.LicenseID);
            Assert.Equal("Decoder", MasterRow.LicenseDesc);
            Assert.Null(MasterRow.GroupID);
            Assert.Equal(20, MasterRow.Credits);
            // No template was stored for MasterSN, so the field is an empty string, not null.
            Assert.Equal(string.Empty, MasterRow.ConfigTemplate);
            Assert.Equal("G1", UserRow.GroupID);
            Assert.Equal("Officina", UserRow.GroupDesc);
            Assert.Equal(new DateTime(2026, 3, 1, 9, 30, 0), UserRow.CreationDate);
            Assert.Equal(200, UserRow.ConfigTemplate.Length);
        }

        [Theory, BothClasses]
        public void Credits_AreRead_AndTransferredWhileTheyLast(Type Kind)
        {
            dynamic Client = StandIn.SignedIn(Kind, MasterSN);
            int Credits = -1;
            Assert.Equal(0, Client.GetCredits(Master, ref Credits));
            Assert.Equal(20, Credits);

            // Of 20 credits, 15 go to UserSN and 5 remain; the 6 asked for next exceed them and
            // give ER23.
            Assert.Equal(0, Client.TransferCredits(Master, UserSN, 15));
            Assert.Equal((int)WBS_ERROR.ER23, Client.TransferCredits(Master, UserSN, 6));

            // GetCreditsPro reads the signed-in device's own balance: 5 left after the refused
            // transfer, and 15 for UserSN, which had none.
            Assert.Equal(0, Client.GetCreditsPro(ref Credits));
            Assert.Equal(5, Credits);
            Assert.Equal(0, StandIn.SignedIn(Kind, UserSN).GetCreditsPro(ref Credits));
            Assert.Equal(15, Credits);
        }
    }
}
