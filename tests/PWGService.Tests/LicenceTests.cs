/*
 * A signed-in client asks for an unlock key, an erase key and a licence assignment, and each is
 * expected to be refused.
 */
using System;
using PWGSERVICE;
using Xunit;

namespace PWGService.Tests
{
    public class LicenceTests
    {
        [Theory, BothClasses]
        public void UnlockEraseAndAssign_AreRefused(Type Kind)
        {
            string SN = StandIn.NewId("SN");
            dynamic Client = StandIn.SignedIn(Kind, SN);

            uint Key = 0;
            // CPWGService is expected to answer ER23 and CPWGToolService INVALID_SIGN, while both
            // set Key to 0xFFFFFFF5.
            int Expected = Kind == typeof(CPWGService) ? (int)WBS_ERROR.ER23 : (int)WBS_ERROR.INVALID_SIGN;
            Assert.Equal(Expected, Client.GetUnlockKey(1234u, ref Key));
            Assert.Equal(0xFFFFFFF5, Key);

            byte[] EraseKey = null;
            Assert.Equal((int)WBS_ERROR.ER17, Client.GetEraseKey(SN, new byte[] { 1, 2, 3 }, ref EraseKey));
            // On refusal the erase key is left null.
            Assert.Null(EraseKey);

            s_ASSIGN_LICENSE License = new s_ASSIGN_LICENSE { MasterID = "M", MasterSN = SN, UserSN = "U1", LicenseID = "U", GroupID = "G1" };
            Assert.Equal((int)WBS_ERROR.ER17, Client.AssignLic(License));
        }
    }
}
