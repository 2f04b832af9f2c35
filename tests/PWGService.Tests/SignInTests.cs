/*
 * Checks the seed-and-signature handshake that StandIn.SignedIn runs: the seed is nonzero, an
 * empty signature gets INVALID_SIGN, and the seed's own BitConverter bytes are then still
 * accepted.
 */
using System;
using PWGSERVICE;
using Xunit;

namespace PWGService.Tests
{
    public class SignInTests
    {
        [Theory, BothClasses]
        public void SignIn_AcceptsASignature_AndRefusesAnEmptyOne(Type Kind)
        {
            dynamic Client = Activator.CreateInstance(Kind, StandIn.NewId("SN"), "");
            long Seed = 0;

            Assert.Equal(0, Client.GetSignatureSeed(ref Seed));
            Assert.NotEqual(0L, Seed);
            Assert.Equal((int)WBS_ERROR.INVALID_SIGN, Client.ValidateSignature(new byte[0]));
            Assert.Equal(0, Client.ValidateSignature(BitConverter.GetBytes(Seed)));
        }
    }
}
