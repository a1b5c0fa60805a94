/*
 * Checks that SingleInstanceGuard lets only the first claim of a name succeed until
 * CloseLibraryHandle releases it, after which the name can be claimed again.
 */
using System;
using App.Holders;
using Xunit;

namespace App.Tests
{
    public sealed class SingleInstanceGuardTests
    {
        [Fact]
        public void OnlyTheFirstTakesTheNameUntilItIsReleased()
        {
            // A fresh GUID keeps the name from clashing with other runs or tests.
            string name = "App.Tests." + Guid.NewGuid().ToString("N");

            Assert.True(SingleInstanceGuard<SingleInstanceGuardTests>.IsAppInstanceFirst(name));
            Assert.False(SingleInstanceGuard<SingleInstanceGuardTests>.IsAppInstanceFirst(name));
            SingleInstanceGuard<SingleInstanceGuardTests>.CloseLibraryHandle();
            Assert.True(SingleInstanceGuard<SingleInstanceGuardTests>.IsAppInstanceFirst(name));
            SingleInstanceGuard<SingleInstanceGuardTests>.CloseLibraryHandle();
        }
    }
}
