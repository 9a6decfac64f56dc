/*
 * Checks the rating rules read from the shipped static data. These cover orb level, extra summoner
 * hp and league grade by rating, reward and level-up rows by level, and keyed table lookups. The
 * constructor reloads the folder before every test, so changes other tests make through the shared
 * StaticInfoManager do not carry over.
 */
using Common.StaticData;
using Common.StaticInfo;
using Common.Types;
using Xunit;

namespace Tests
{
    public class RatingRuleTests
    {
        private static StaticInfoManager Manager
        {
            get { return StaticInfoManager.Instance; }
        }

        public RatingRuleTests()
        {
            Manager.Init(StaticDataTests.Shipped, isReload: true);
        }

        [Fact]
        public void RatingsGiveOrbLevelsLeaguesRewardsAndRows()
        {
            // Ratings 500, 2700 and 3900 give orb level 3, 160 extra hp and a gold grade.
            Assert.Equal(3, Manager.GetMysticOrbLevel(500));
            Assert.Equal(160, Manager.GetAdditionalSummonerHp(2700));
            Assert.Equal(ConsumeGrade.GOLD, Manager.GetTierLeagueGrade(3900));
            Assert.Equal(5, Manager.GetWinEloMatchRewards(5).Level);
            Assert.Equal(14, Manager.GetCompleteEloMatchRewards(14).Level);
            Assert.Equal(3, Manager.LevelUpInfo(MonsterGrade.Rare, 3).Level);
            Assert.Equal(6, Manager.LevelUpInfoGetMaxLevel(MonsterGrade.Epic));
            Assert.Equal(1400, Manager.ActorTable.Get(new IntegerKeyType(1, 5)).Hp);
            Assert.Equal(70, Manager.SummonerActionParamTable.Get(new IntegerKeyType(1, 5)).Damage);
        }

        [Fact]
        public void OrbLevelBelowBetweenAndPastTheEloRows()
        {
            // A rating of -1 gives level 0, 0 to 99 give 1 and 100 gives 2. The level stops rising
            // at 10 from 3000 up.
            Assert.Equal(0, Manager.GetMysticOrbLevel(-1));
            Assert.Equal(1, Manager.GetMysticOrbLevel(0));
            Assert.Equal(1, Manager.GetMysticOrbLevel(99));
            Assert.Equal(2, Manager.GetMysticOrbLevel(100));
            Assert.Equal(10, Manager.GetMysticOrbLevel(3000));
            Assert.Equal(10, Manager.GetMysticOrbLevel(9000));
        }

        [Fact]
        public void LeagueGradesRaiseTheOrbLevelPastTheTopEloRow()
        {
            // Extra hp keeps rising past 3000: 3000 gives 180, 3400 gives 200 and 4600 gives 260.
            // A negative rating also gives 260.
            Assert.Equal(180, Manager.GetAdditionalSummonerHp(3000));
            Assert.Equal(200, Manager.GetAdditionalSummonerHp(3400));
            Assert.Equal(260, Manager.GetAdditionalSummonerHp(4600));
            Assert.Equal(260, Manager.GetAdditionalSummonerHp(-1));

            // 3400 is the first silver rating, and one point below it is bronze.
            Assert.Equal(ConsumeGrade.BRONZE, Manager.GetTierLeagueGrade(3399));
            Assert.Equal(ConsumeGrade.SILVER, Manager.GetTierLeagueGrade(3400));
            Assert.Equal(ConsumeGrade.DIAMOND, Manager.GetTierLeagueGrade(9000));
        }

        [Fact]
        public void AbsentLevelsGiveNoRow()
        {
            // Missing reward and level-up rows come back as null, while a missing actor table key
            // throws.
            Assert.Null(Manager.GetWinEloMatchRewards(99));
            Assert.Null(Manager.LevelUpInfo(MonsterGrade.Legend, 5));
            Assert.Throws<StaticInfoNotFoundException<Common.StaticData.Actor.ActorTable>>(
                () => Manager.ActorTable.Get(new IntegerKeyType(2, 1)));
        }
    }
}
