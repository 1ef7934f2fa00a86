/*
 * Exercises the core start-up services through their public calls: the coroutine state machine
 * that runs game stages, its game-time wait, the grouped text tables read from the shipped
 * language files, the tab-separated data reader with its byte order mark handling, a full player
 * start that must reach the territory stage, and the profiler's per-category totals. Several tests
 * share singletons (NTextManager.Instance, GameMain.Instance, GameProfiler.Instance, GameSession),
 * so their assertions are written to hold whatever those already contain.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Framework.CFSM;
using UnityEngine;
using ValtaNix;
using Xunit;

namespace Game.Tests
{
    public class StartCoreServicesTests
    {
        // A stage that records what the machine does with it.
        class RecordingState : CoState
        {
            /// <summary>
            /// Both states write to the one list passed in, so the order of calls across the old
            /// and new state can be checked as a single sequence.
            /// </summary>
            public readonly List<string> log;
            public CoState next;
            public RecordingState(List<string> log) { this.log = log; }
            /// <summary>
            /// OnStart hands OnUpdate to the machine with SetCoUpdater, and each later
            /// UpdateCoState call advances it; the expected log shows start before step1.
            /// </summary>
            public override void OnStart() { log.Add(stateName + ".start"); SetCoUpdater(OnUpdate()); }
            public override void OnClear() { log.Add(stateName + ".clear"); }
            public override void OnChangeMainstate() { log.Add(stateName + ".leave"); }
            public override IEnumerator OnUpdate()
            {
                log.Add(stateName + ".step1");
                // The test expects inner in the first update and step2 in the second, so the
                // machine steps a yielded enumerator in place and resumes this one only after it
                // ends.
                yield return Inner();
                log.Add(stateName + ".step2");
                if (next != null)
                    SetNextState(next);
                // The endless wait keeps the coroutine alive after SetNextState, so this state
                // leaves only through the change the machine makes.
                while (true)
                    yield return null;
            }
            IEnumerator Inner()
            {
                log.Add(stateName + ".inner");
                yield return null;
            }
        }

        /// <summary>
        /// Differs from RecordingState only by type, which gives it its own stateName and lets
        /// FindeState tell the two apart.
        /// </summary>
        class OtherState : RecordingState
        {
            public OtherState(List<string> log) : base(log) { }
        }

        [Fact]
        public void StageMachineStepsStatesAndMovesToTheNextOne()
        {
            var log = new List<string>();
            var fsm = new CoFSM(true);
            var other = new OtherState(log);
            var first = new RecordingState(log) { next = other };

            Assert.True(fsm.ChangeMainState(first));
            Assert.Equal("RecordingState", fsm.mainStateName);

            fsm.UpdateCoState();   // step1, then into Inner, which waits a frame
            fsm.UpdateCoState();   // Inner ends, step2 sets the next state
            fsm.UpdateCoState();   // the next state takes over
            // All of leave, clear and the new start happen during the third update, and the old
            // state's leave and clear come before the new state's start.
            Assert.Equal(new[] { "RecordingState.start", "RecordingState.step1", "RecordingState.inner",
                "RecordingState.step2", "RecordingState.leave", "RecordingState.clear", "OtherState.start" }, log);
            Assert.Same(other, fsm.curMainState);
            Assert.Same(other, fsm.FindeState(typeof(OtherState)));
            // Once replaced, the first state is no longer registered, and its nextState has been
            // reset to null.
            Assert.Null(fsm.FindeState(typeof(RecordingState)));
            Assert.Null(first.nextState);

            log.Clear();
            // With enable false, UpdateCoState steps nothing, so no entry is logged.
            fsm.enable = false;
            fsm.UpdateCoState();
            Assert.Empty(log);

            // CleanUpCoState runs OnClear on the current state and unregisters it, and
            // ChangeMainState rejects null by returning false.
            fsm.CleanUpCoState();
            Assert.Null(fsm.curMainState);
            Assert.False(fsm.IsExist(typeof(OtherState)));
            Assert.Equal(new[] { "OtherState.clear" }, log);
            Assert.False(fsm.ChangeMainState(null));
        }

        [Fact]
        public void WaitForSecWaitsGameTime()
        {
            // The wait runs on game time advanced by FrameLoop.RunFrame: 0.5 seconds at 0.1 per
            // frame is five frames, and the range allows a sixth when adding 0.1 five times lands
            // just under 0.5.
            IEnumerator wait = CFSM.WaitForSec(0.5f);
            int frames = 0;
            while (wait.MoveNext())
            {
                FrameLoop.RunFrame(0.1f);
                ++frames;
            }
            Assert.InRange(frames, 5, 6);
        }

        /// <summary>
        /// Gives the text manager the whole file's text, or an empty string and false when the path
        /// does not exist.
        /// </summary>
        class FileLoader : IContextLoader
        {
            public bool Load(string path, out string context)
            {
                context = File.Exists(path) ? File.ReadAllText(path) : string.Empty;
                return File.Exists(path);
            }
        }

        /// <summary>
        /// Walks up from the test output folder to the first ancestor holding Player/Data; if none
        /// has it, GetDirectoryName reaches null and Path.Combine throws.
        /// </summary>
        static string LanguageFolder()
        {
            string dir = System.AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "Player", "Data")))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "Player", "Data", "Resources", "language", "eng");
        }

        [Fact]
        public void TextManagerReadsTheShippedTextTables()
        {
            NTextManager texts = NTextManager.Instance;
            string folder = LanguageFolder();

            // A missing table leaves the group as it was (without the main table unless the game started before).
            string before = texts.GetText("UI_COMMON_NOTICE");
            // A failed load returns false and leaves the looked-up text as it was before the call.
            Assert.False(texts.LoadGroup(NTextManager.MAIN_GROUP, new FileLoader(), Path.Combine(folder, "missing.txt")));
            Assert.Equal(before, texts.GetText("UI_COMMON_NOTICE"));

            // Before the main table, the login texts come from the FirstLoading group.
            Assert.True(texts.LoadGroup(NTextManager.FIRSTLOADING_GROUP, new FileLoader(), Path.Combine(folder, "firstloading.txt")));
            // Without the main table, the static GetLText finds keys in the FirstLoading group and
            // returns an unknown key unchanged.
            Assert.Equal("Tap to start", NTextManager.GetLText("UI_TAP_TO_STRAT"));
            Assert.Equal("OK", texts.GetText("FirstLoading", "UI_COMMON_CONFIRM_CHECK", string.Empty));
            Assert.Equal("NO_SUCH_KEY", NTextManager.GetLText("NO_SUCH_KEY"));

            Assert.True(texts.LoadGroup(NTextManager.MAIN_GROUP, new FileLoader(), Path.Combine(folder, "text.txt")));
            Assert.Equal("Notice", texts.GetText("UI_COMMON_NOTICE"));
            // Once the main table is loaded, an unknown key gives a message containing
            // noTextGroup, while the three-argument overload returns the default it is given.
            Assert.Contains("noTextGroup", texts.GetText("NO_SUCH_KEY"));
            Assert.Equal("fallback", texts.GetText("FirstLoading", "NO_SUCH_KEY", "fallback"));
        }

        [Fact]
        public void DataReaderReadsSectionsKeysAndColumns()
        {
            var reader = new NDataReader();
            // The input mixes \n and \r\n line ends and has a # line and a blank line, so the
            // reader must skip or split all of these.
            Assert.True(reader.LoadFrom("# note\n[Project:COF]\r\nVersion\t42\r\nServerIP\t127.0.0.1\nExternal\t1\nBad\tx\n\n[Table]\n7\t1.5\tname\n"));

            // The section name is accepted both with its brackets and, further down, without them.
            Assert.True(reader.BeginSection("[Project:COF]"));
            Assert.True(reader.ReadKeyData("Version", out int version));
            Assert.Equal(42, version);
            Assert.True(reader.ReadKeyData("ServerIP", out string ip, string.Empty));
            Assert.Equal("127.0.0.1", ip);
            // A value of 1 reads as true for a bool key.
            Assert.True(reader.ReadKeyData("External", out bool external));
            Assert.True(external);
            // A value that does not parse returns false and hands back the given default, as a
            // missing key does.
            Assert.False(reader.ReadKeyData("Bad", out int bad, -1));
            Assert.Equal(-1, bad);
            Assert.False(reader.ReadKeyData("Missing", out string missing, "none"));
            Assert.Equal("none", missing);

            Assert.True(reader.BeginSection("Table"));
            var rows = new List<NDataReader.Row>();
            // Enumeration after BeginSection yields only that section's rows: here the single row
            // of the Table section.
            foreach (NDataReader.Row row in reader)
                rows.Add(row);
            Assert.Single(rows);
            Assert.True(rows[0].GetColumn(0, out int kind));
            Assert.True(rows[0].GetColumn(1, out double price));
            Assert.Equal(7, kind);
            Assert.Equal(1.5, price);
            Assert.Equal("name", rows[0][2]);
            // ToDataString joins the columns back together with tabs.
            Assert.Equal("7\t1.5\tname", rows[0].ToDataString());

            // An unknown section makes BeginSection return false, and the enumerator then yields
            // nothing.
            Assert.False(reader.BeginSection("[None]"));
            Assert.False(reader.GetEnumerator().MoveNext());
        }

        [Fact]
        public void DataReaderTakesTheByteOrderMarkOff()
        {
            // EF BB BF is the UTF-8 byte order mark; CheckBOM reports UTF8 and cuts the three
            // bytes off.
            byte[] utf8 = new byte[] { 0xEF, 0xBB, 0xBF, (byte)'a' };
            NDataReader.CheckBOM(ref utf8, out Encoding encoding);
            Assert.Equal(Encoding.UTF8, encoding);
            Assert.Equal(new byte[] { (byte)'a' }, utf8);

            // FF FE marks little-endian UTF-16, reported as Encoding.Unicode; the array goes from
            // 4 bytes to 2.
            byte[] utf16 = new byte[] { 0xFF, 0xFE, (byte)'a', 0 };
            NDataReader.CheckBOM(ref utf16, out encoding);
            Assert.Equal(Encoding.Unicode, encoding);
            Assert.Equal(2, utf16.Length);
        }

        [Fact]
        public void PlayerStartLogsInAndEntersTheTerritoryStage()
        {
            // mainStage already names TerritoryStage right after Start, and after 30 frames the
            // territory stage is running with no exception recorded.
            GameSession.Start();
            Assert.Equal("TerritoryStage", GameMain.Instance.mainStage);
            GameSession.Frames(30);
            Assert.True(GameMain.IsTerritoryStage);
            // The list is read while holding a lock on the list itself.
            lock (GameSession.Exceptions)
                Assert.Empty(GameSession.Exceptions);
        }

        [Fact]
        public void ProfilerTotalSpansItsCategorysSteps()
        {
            GameProfiler.Instance.AddProfileData(GameProfiler.Category.SCENE, "a", 0.5f);
            GameProfiler.Instance.AddProfileData(GameProfiler.Category.SCENE, "b", 0.25f);
            // The SCENE total is kept under Category.max by category name, and its start is
            // expected to be 0.25, the second value added.
            GameProfiler.ProfData total = GameProfiler.Instance.profileCategory[GameProfiler.Category.max].Find(d => d.name == "SCENE");
            Assert.Equal(0.25f, total.start);
            Assert.Equal(2, GameProfiler.Instance.profileCategory[GameProfiler.Category.SCENE].FindAll(d => d.name == "a" || d.name == "b").Count);
        }
    }
}
