/*
 * Checks that stored licence details survive a save and a load and reach the shared view model,
 * and that loading with no file gives empty details. Each test gets its own temporary folder: the
 * constructor points LicenseInfo.FilePath into it, and Dispose restores the path and deletes the
 * folder. The tests therefore work on their own file rather than the one under the
 * application-data folder.
 */
using System;
using System.IO;
using App.Holders;
using Xunit;

namespace App.Tests
{
    public sealed class LicenseTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "App.Tests." + Guid.NewGuid().ToString("N"));
        readonly string storedPath = LicenseInfo.FilePath;

        public LicenseTests()
        {
            // The folder is not created here; Save creates it, and the empty-details test relies
            // on it staying absent.
            LicenseInfo.FilePath = Path.Combine(folder, "license.json");
        }

        public void Dispose()
        {
            LicenseInfo.FilePath = storedPath;
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void StoredDetailsLoadBackAndShowInTheViewModel()
        {
            var validated = new DateTime(2026, 3, 4, 5, 6, 7);
            LicenseManager.LoadLicenseInfo(new LicenseInfo { Name = "Ann Lee", Email = "ann@example.org", LastStart = validated.AddDays(-1), LastTimeSet = validated.AddHours(-1), LastValidation = validated });

            LicenseInfo loaded = LicenseInfo.Load();

            Assert.Equal("Ann Lee", loaded.Name);
            Assert.Equal("ann@example.org", loaded.Email);
            Assert.Equal(validated.AddDays(-1), loaded.LastStart);
            Assert.Equal(validated.AddHours(-1), loaded.LastTimeSet);
            Assert.Equal(validated, loaded.LastValidation);
            LicenseViewModel vm = LicenseViewModel.GetInstance();
            Assert.Same(LicenseViewModel.Instance, vm);
            Assert.Equal("Ann", vm.LicenseFirstName);
            Assert.Equal("Lee", vm.LicenseLastName);
            Assert.Equal("ann@example.org", vm.LicenseEmail);
            Assert.Equal(validated, vm.LicenseLastValidation);
            Assert.Contains("Ann Lee", vm.LicenseInfo);
            // Showing details does not set IsActivated, so it stays false.
            Assert.False(vm.IsActivated);
        }

        [Fact]
        public void NothingStoredGivesEmptyDetails()
        {
            LicenseInfo loaded = LicenseInfo.Load();

            Assert.Equal("", loaded.Name);
            Assert.Equal("", loaded.Email);
            Assert.Equal(default(DateTime), loaded.LastValidation);
            // Load must not create the file when none exists.
            Assert.False(File.Exists(LicenseInfo.FilePath));
        }
    }
}
