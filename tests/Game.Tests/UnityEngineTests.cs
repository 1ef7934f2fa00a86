using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Game.Tests
{
    // The game's bundle version file (BundleVersion), written and read through the engine's JsonUtility.
    // Assets.Bundles itself indexes its bundles once a run; FlatBuffersTests reads a table through it.
    public class UnityEngineTests
    {
        [Fact]
        public void BundleVersionSavesAndReadsBackItsJson()
        {
            string path = Path.Combine(Path.GetTempPath(), "bundle-version-" + Guid.NewGuid().ToString("N") + ".json");
            Assert.Empty(BundleVersion.LoadOrCreate(path).Bundles);

            var version = new BundleVersion.Version
            {
                Major = 2,
                Minor = 5,
                Bundles = new List<BundleVersion.Bundle> { new BundleVersion.Bundle { Name = "battle", Version = 7, Size = 99 } },
            };
            BundleVersion.Save(version, path);
            BundleVersion.Version read = BundleVersion.LoadOrCreate(path);

            Assert.Equal(2, read.Major);
            Assert.Equal(5, read.Minor);
            Assert.Equal("battle", read.Bundles[0].Name);
            Assert.Equal(7, read.Bundles[0].Version);
            Assert.Equal(99, read.Bundles[0].Size);
            File.Delete(path);
        }
    }
}
