/*
 * Each test runs in a fresh temp folder that is made the working directory, because Settings reads
 * and writes settings.bin relative to it. Dispose restores the starting directory first, so the
 * folder is no longer in use when it is deleted.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace CCGDatabaseEditor.Tests
{
    /// <summary>
    /// Settings keeps both paths in settings.bin in the working directory.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        private readonly string startDirectory = Directory.GetCurrentDirectory();
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public SettingsTests()
        {
            Directory.CreateDirectory(folder);
            // Changing the working directory is process-wide, which is why the assembly turns off
            // parallel test runs.
            Directory.SetCurrentDirectory(folder);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(startDirectory);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SaveThenLoad_KeepsBothPaths()
        {
            var settings = new Settings();
            settings.initial_path = @"C:\db";
            settings.base_path = @"C:\db\xml";
            settings.save();

            // A 4-byte length and the ASCII bytes, initial path first.
            byte[] expected = BitConverter.GetBytes(5).Concat(Encoding.ASCII.GetBytes(@"C:\db"))
                .Concat(BitConverter.GetBytes(9)).Concat(Encoding.ASCII.GetBytes(@"C:\db\xml")).ToArray();
            // The file comes to 4 + 5 + 4 + 9 = 22 bytes.
            Assert.Equal(expected, File.ReadAllBytes("settings.bin"));
            var loaded = new Settings();
            loaded.load();
            Assert.Equal(@"C:\db", loaded.initial_path);
            Assert.Equal(@"C:\db\xml", loaded.base_path);
        }

        [Fact]
        public void Load_WithoutSettingsFile_LeavesBothPathsEmpty()
        {
            var settings = new Settings();
            settings.initial_path = "left";
            settings.base_path = "over";

            // With no settings.bin present, load resets both paths to empty instead of keeping the
            // old values.
            settings.load();

            Assert.Equal("", settings.initial_path);
            Assert.Equal("", settings.base_path);
        }
    }
}
