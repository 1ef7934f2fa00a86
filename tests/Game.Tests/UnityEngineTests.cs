using System;
using System.Collections.Generic;
using System.IO;
using Assets;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The game's asset loader (Assets.Bundles, BundleVersion) over the files that ship with it.
    public class UnityEngineTests : IClassFixture<UnityEngineTests.ShippedFiles>
    {
        // One data folder and one persistent folder for the whole class: Bundles indexes the
        // bundles once per run, from the local version.json written here.
        public sealed class ShippedFiles
        {
            public readonly string Persistent;

            public ShippedFiles()
            {
                string root = Path.Combine(Path.GetTempPath(), "issue4-tests-" + Guid.NewGuid().ToString("N"));
                string data = Path.Combine(root, "Data");
                Persistent = Path.Combine(root, "Persistent");
                Directory.CreateDirectory(Path.Combine(data, "Resources", "Data"));
                File.WriteAllBytes(Path.Combine(data, "Resources", "Data", "Table.bytes"), new byte[] { 1, 2, 3 });

                string bundle = Path.Combine(Persistent, "Bundles", "ui", "assets", "bundles", "ui");
                Directory.CreateDirectory(bundle);
                File.WriteAllText(Path.Combine(bundle, "MailDlg.prefab"),
                    "{ \"name\": \"MailDlg\", \"children\": [ { \"name\": \"Button_Close\" } ] }");
                File.WriteAllText(Path.Combine(Persistent, "Bundles", "version.json"),
                    "{ \"Major\": 1, \"Minor\": 2, \"Bundle\": 3, \"Bundles\": [ { \"Name\": \"ui\", \"Version\": 3, \"Size\": 10 } ] }");
                Application.SetFolders(data, Persistent);
            }
        }

        readonly ShippedFiles files;

        public UnityEngineTests(ShippedFiles files)
        {
            this.files = files;
        }

        [Fact]
        public void BundleModeLoadsOnlyWhatTheLocalVersionIndexes()
        {
            Bundles.SetMode(Bundles.Modes.AssetBundleMode);

            GameObject dlg = Bundles.Load<GameObject>("Assets/Bundles/UI/MailDlg.prefab");
            Assert.NotNull(dlg);
            Assert.Equal("MailDlg", dlg.name);
            Assert.NotNull(dlg.transform.Find("Button_Close"));

            Assert.Null(Bundles.Load<GameObject>("Assets/Bundles/UI/NotShipped.prefab"));
            Assert.Throws<KeyNotFoundException>(() => Bundles.LoadAsync<GameObject>("Assets/Bundles/UI/NotShipped.prefab"));
        }

        [Fact]
        public void ResourceModeStripsTheBundlePrefixAndExtension()
        {
            Bundles.SetMode(Bundles.Modes.ResourceMode);
            try
            {
                TextAsset table = Bundles.Load<TextAsset>("Assets/Bundles/Data/Table.bytes");
                Assert.Equal(new byte[] { 1, 2, 3 }, table.bytes);
                Assert.Throws<ArgumentOutOfRangeException>(() => Bundles.Load<TextAsset>("short"));
            }
            finally
            {
                Bundles.SetMode(Bundles.Modes.AssetBundleMode);
            }
        }

        [Fact]
        public void BundleVersionSavesAndReadsBackItsJson()
        {
            string path = Path.Combine(files.Persistent, "saved.json");
            Assert.Empty(BundleVersion.LoadOrCreate(path).Bundles);

            var version = new BundleVersion.Version
            {
                Major = 2,
                Bundles = new List<BundleVersion.Bundle> { new BundleVersion.Bundle { Name = "battle", Version = 7, Size = 99 } },
            };
            BundleVersion.Save(version, path);
            BundleVersion.Version read = BundleVersion.LoadOrCreate(path);

            Assert.Equal(2, read.Major);
            Assert.Equal("battle", read.Bundles[0].Name);
            Assert.Equal(7, read.Bundles[0].Version);
            Assert.Equal(2, BundleVersion.Local.Minor);
        }
    }
}
