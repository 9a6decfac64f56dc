/*
 * Tests how StaticInfoManager loads the static data folder copied next to the test binaries, and
 * what its tables return. The assembly attribute runs every test one after another, since the test
 * classes share the StaticInfoManager singleton, PlayerPrefs and engine objects. The constructor
 * reloads the shipped folder before each test. Tests that change files work on a fresh temporary
 * copy from CopyShipped. Loads are checked as JSON, with the truncate and reload options, and as
 * MessagePack binaries written from the JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.StaticData.Cube;
using Common.StaticData.Skill;
using Common.StaticData.SlingAction;
using Common.StaticInfo;
using Common.Types;
using MessagePack;
using NLog;
using NLog.Targets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class StaticDataTests
    {
        /// <summary>
        /// The other test classes reload this folder before each test.
        /// </summary>
        public static readonly string Shipped = Path.Combine(AppContext.BaseDirectory, "StaticData");
        /// <summary>
        /// Forty ids, 1001 to 1040, which the tests expect to be skill rows.
        /// </summary>
        private static readonly int[] SkillIds = Enumerable.Range(1001, 40).ToArray();

        private static StaticInfoManager Manager
        {
            get { return StaticInfoManager.Instance; }
        }

        public StaticDataTests()
        {
            Manager.Init(Shipped, isReload: true);
        }

        private static string CopyShipped()
        {
            // A new GUID-named folder under the temp path on each call, so copies never collide.
            var folder = Path.Combine(Path.GetTempPath(), "static-" + Guid.NewGuid().ToString("N"));
            foreach (var file in Directory.GetFiles(Shipped, "*", SearchOption.AllDirectories))
            {
                // Each file keeps its path relative to the shipped root, so subfolders such as
                // Cube are recreated in the copy.
                var target = Path.Combine(folder, Path.GetRelativePath(Shipped, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }

            return folder;
        }

        [Fact]
        public void InitLoadsTheShippedTablesAndLooksThemUp()
        {
            Assert.Equal(Shipped, Manager.ResourcePath);
            Assert.True(Manager.CubeDisplayInfos.Exist(2));
            Assert.False(Manager.CubeDisplayInfos.Exist(99));
            Assert.Equal("UI.Cube.Display.2", Manager.CubeDisplayInfos[2].Description.Key);
            Assert.Equal("UI.Cube.Normal", Manager.CubeUIInfos.Get(ConsumeGrade.Normal).Name.Key);
        }

        [Fact]
        public void AnAbsentKeyThrowsAndLogsAtFatal()
        {
            // Routes NLog output to an in-memory target, so the test can check that the miss logs
            // exactly one Fatal line carrying the exception message.
            var memory = new MemoryTarget { Layout = "${level}|${message}" };
            LogManager.Setup().LoadConfiguration(builder => builder.ForLogger().WriteTo(memory));

            var error = Assert.Throws<StaticInfoNotFoundException<DisplayInfo>>(() => Manager.CubeDisplayInfos[99]);

            Assert.Contains("[99]", error.Message);
            Assert.Equal("Fatal|" + error.Message, Assert.Single(memory.Logs));
            Assert.Throws<StaticInfoNotFoundException<SkillInfo>>(() => Manager.SkillInfos.Get(1));
        }

        [Fact]
        public void OnlyAReloadReplacesWhatWasLoaded()
        {
            var folder = CopyShipped();
            File.WriteAllText(Path.Combine(folder, "Cube/CubeDisplayInfo.json"), "[{\"Id\": 7}]");

            // Without isReload, the loaded tables are kept and id 2 still exists. A reload with
            // truncate: false adds id 7 beside them. A default reload replaces the table with the
            // file's single row.
            Manager.Init(folder);
            Assert.True(Manager.CubeDisplayInfos.Exist(2));

            Manager.Init(folder, truncate: false, isReload: true);
            Assert.True(Manager.CubeDisplayInfos.Exist(2) && Manager.CubeDisplayInfos.Exist(7));

            Manager.Init(folder, isReload: true);
            Assert.False(Manager.CubeDisplayInfos.Exist(2));
            Assert.True(Manager.CubeDisplayInfos.Exist(7));
        }

        [Fact]
        public void SkillsAreTheirOwnKinds()
        {
            // Each of the 40 ids maps to a distinct SkillInfo subclass.
            var kinds = SkillIds.Select(id => Manager.SkillInfos[id].GetType()).Distinct().ToList();
            Assert.Equal(40, kinds.Count);
            Assert.All(kinds, kind => Assert.True(kind.IsSubclassOf(typeof(SkillInfo))));

            var tornado = Assert.IsType<Tornado>(Manager.SkillInfos[1011]);
            // ProcessTime for 1011 is checked as the sum of three parts and for 1010 as two parts,
            // to four decimals.
            Assert.Equal(0.6f + 0.2f + 1.5f, tornado.ProcessTime, 4);
            Assert.Equal(0.5f + 0.2f, Manager.SkillInfos[1010].ProcessTime, 4);
            Assert.Equal(typeof(Common.StaticData.Skill.SkillTooltip.Tornado), tornado.GetTooltipType());
            // Skill 1005 has no tooltip type and throws.
            Assert.Throws<NotImplementedException>(() => Manager.SkillInfos[1005].GetTooltipType());

            var area = Assert.IsType<LockOnMissileWithDamageArea>(Manager.SkillInfos[1036]);
            Assert.Equal(10f, area.GetPercentDamageForActor());
            Assert.Equal(5f, area.GetPercentDamageForSummoner());
            // Without AreaDamage, the actor percentage falls back to 0.
            area.AreaDamage = null;
            Assert.Equal(0f, area.GetPercentDamageForActor());
        }

        [Fact]
        public void InstantSkillTypeCombinesItsList()
        {
            // InstantSkillType ORs its list together: 1026 lists Attack and Debuff, and an empty
            // list gives None.
            Assert.Equal(InstantSkillType.Attack | InstantSkillType.Debuff, Manager.SkillInfos[1026].InstantSkillType);
            Assert.Equal(InstantSkillType.Buff, Manager.SkillInfos[1003].InstantSkillType);

            var skill = new NextTurn { InstantSkillTypes = new List<InstantSkillType>() };
            Assert.Equal(InstantSkillType.None, skill.InstantSkillType);
            skill.InstantSkillTypes.Add(InstantSkillType.Trap);
            Assert.Equal(InstantSkillType.Trap, skill.InstantSkillType);
        }

        [Fact]
        public void SlingActionsCountTheirHits()
        {
            // For 2013, HitCount is 7 but the tooltip count is 4. Removing the first missile info
            // drops the tooltip count to 1 and clearing gives 0, so it is computed from the
            // current MissileInfos.
            var missile = Assert.IsType<Missile>(Manager.SlingActionInfos[2013]);
            Assert.Equal(7, missile.HitCount);
            Assert.Equal(4, missile.HitCountUsingTooltip);
            Assert.Equal(0, Manager.SlingActionInfos[2014].HitCount);
            Assert.IsType<Common.StaticData.SlingAction.LockOnLaser>(Manager.SlingActionInfos[2003]);

            missile.MissileInfos.RemoveAt(0);
            Assert.Equal(1, missile.HitCountUsingTooltip);
            missile.MissileInfos.Clear();
            Assert.Equal(0, missile.HitCountUsingTooltip);
        }

        [Fact]
        public void ABinaryLoadGivesWhatTheXmlLoadGives()
        {
            // Every copied file gets a .bytes twin. JSON is converted to MessagePack. Any other
            // file becomes a single byte: an empty MessagePack array (0x90) when its text contains
            // "<ArrayOf", otherwise an empty map (0x80).
            var folder = CopyShipped();
            foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                var text = File.ReadAllText(file);
                var bytes = file.EndsWith(".json") ? MessagePackSerializer.ConvertFromJson(text)
                    : new[] { text.Contains("<ArrayOf") ? (byte)0x90 : (byte)0x80 };
                File.WriteAllBytes(Path.ChangeExtension(file, ".bytes"), bytes);
            }
            // Skills and sling actions are serialized from the objects already loaded with
            // StaticInfoFile.BinaryOptions, so the binary load must rebuild the same subclasses.
            var skills = SkillIds.Select(id => Manager.SkillInfos[id]).ToList();
            var slings = Enumerable.Range(2001, 14).Select(id => Manager.SlingActionInfos[id]).ToList();
            File.WriteAllBytes(Path.Combine(folder, "SkillInfo.bytes"), MessagePackSerializer.Serialize(skills, StaticInfoFile.BinaryOptions));
            File.WriteAllBytes(Path.Combine(folder, "SlingActionInfo.bytes"), MessagePackSerializer.Serialize(slings, StaticInfoFile.BinaryOptions));

            // isBinary loads the .bytes files. Each skill must come back as a new object of the
            // same type with equal derived values.
            Manager.Init(folder, isBinary: true, isReload: true);

            foreach (var skill in skills)
            {
                var loaded = Manager.SkillInfos[skill.Id];
                Assert.NotSame(skill, loaded);
                Assert.Equal(skill.GetType(), loaded.GetType());
                Assert.Equal(skill.ProcessTime, loaded.ProcessTime);
                Assert.Equal(skill.InstantSkillType, loaded.InstantSkillType);
            }
            Assert.Equal(7, Manager.SlingActionInfos[2013].HitCount);
            Assert.Equal(10f, ((LockOnMissileWithDamageArea)Manager.SkillInfos[1036]).GetPercentDamageForActor());
            Assert.Equal(ConsumeGrade.GOLD, Manager.GetTierLeagueGrade(3900));
        }
    }
}
