using System;
using System.IO;
using Xunit;

namespace MessengerFlashReviver.Tests
{
    public class LauncherTests
    {
        [Fact]
        public void LauncherHandsItsArgumentsToThePatcherAndExitsWithItsCode()
        {
            // A file without Flash behind a path with a space: cut at the space, it would be missing (-2).
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "with space");
            Directory.CreateDirectory(folder);
            string plain = Path.Combine(folder, "plain.exe");
            File.WriteAllBytes(plain, new byte[100]);
            string launcher = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MessengerFlashBootstrap.exe");

            Assert.Equal(-4 & 0xFF, PatcherTests.Run(launcher, "/run", "/exe", plain));
        }
    }
}
