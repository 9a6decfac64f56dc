/*
 * Holds the game's static data tables in one process-wide object and loads them from a single
 * resource directory. Each table is a private field that wraps a file name. The private
 * constructor finds these fields by reflection and sorts them by interface into three groups:
 * keyed collections, single-object settings and key-typed tables. Init must run before any lookup,
 * and it passes the path and the load flags to each group in turn. After that, properties hand out
 * the containers or the loaded objects, and a few helpers turn Elo or arena points into orb
 * levels, tier grades and summoner HP bonuses.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using NLog;
using Common.Types;
using Common.StaticData;
using Common.StaticData.Mission;
using Common.StaticData.MysticOrbLevelTable;
using Common.StaticData.Ranking;
using Common.StaticData.Shop;
using Common.StaticData.Skill;
using Common.StaticData.Cube;
using Common.StaticData.Action;
using Common.StaticData.SummonerAction;
using Common.StaticData.Actor;
using Common.StaticData.SlingAction;
using Common.StaticData.ComboAction;
using Common.StaticData.AutoAction;
using Common.StaticData.MetaSystem;
using Common.StaticData.Tooltip;
using Newtonsoft.Json;

namespace Common.StaticInfo
{
    /// <summary>
    /// Sealed and given a private constructor, so Instance is the only way to get an object of this
    /// class.
    /// </summary>
    public sealed class StaticInfoManager
    {
        /// <summary>
        /// Lock object used only while the first instance is being created, that is, while
        /// _instance is still null.
        /// </summary>
        private static readonly object SyncRoot = new Object();
        /// <summary>
        /// Marked volatile so that a thread which reads a non-null reference outside the lock also
        /// sees a fully constructed object.
        /// </summary>
        private static volatile StaticInfoManager _instance = null;

        public static StaticInfoManager Instance
        {
            get
            {
                // Fast path: once the instance exists, reads skip the lock entirely.
                if (_instance == null)
                {
                    lock (SyncRoot)
                    {
                        // Second check inside the lock: two threads that both saw null cannot each
                        // build an instance, because the later one finds the earlier one's
                        // instance here.
                        if (_instance == null)
                            _instance = new StaticInfoManager();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Set by Init to the most recent directory passed in. No code in this class reads it.
        /// </summary>
        public string ResourcePath;

        /// <summary>
        /// These three lists are filled by the constructor and are the only route by which Init
        /// reaches the tables. A field whose type implements none of the three interfaces is never
        /// loaded.
        /// </summary>
        private List<IStaticInfo> _staticInfos = new List<IStaticInfo>();
        private List<ISpecificInfo> _specificInfos = new List<ISpecificInfo>();
        private List<IStaticTableInfo> _staticTableInfos = new List<IStaticTableInfo>();

        // 무브 정보
        private readonly StaticInfo<int, MoveInfo> _moveInfo = new StaticInfo<int, MoveInfo>("MoveInfo.xml");

        // 액터 정보
        private readonly StaticInfo<int, Common.StaticData.Actor.ActorInfo> _actorInfo = new StaticInfo<int, Common.StaticData.Actor.ActorInfo>("ActorInfo.xml");

        // 콤보 액션 정보
        private readonly StaticInfo<int, ComboActionInfo> _comboActionInfo = new StaticInfo<int, ComboActionInfo>("ComboActionInfo.xml");

        // 슬링 액션 정보
        private readonly StaticInfo<int, SlingActionInfo> _slingActionInfo = new StaticInfo<int, SlingActionInfo>("SlingActionInfo.xml");

        // 오토 액션 정보
        private readonly StaticInfo<int, AutoActionInfo> _autoActionInfo = new StaticInfo<int, AutoActionInfo>("AutoActionInfo.xml");

        // 소환사 정보
        private readonly StaticInfo<int, SummonerActionInfo> _summonerActionInfo = new StaticInfo<int, SummonerActionInfo>("SummonerActionInfo.xml");

        // 스킬 정보
        private readonly StaticInfo<int, SkillInfo> _skillInfo = new StaticInfo<int, SkillInfo>("SkillInfo.xml");

        // 오브 정보
        private readonly StaticInfo<int, OrbInfo> _orbInfo = new OrbStaticInfo("OrbInfo.json");

        // Shake 정보
        private readonly StaticInfo<string, ShakeInfo> _shakeInfo = new StaticInfo<string, ShakeInfo>("ShakeInfo.xml");

        // Buff 정보
        private readonly StaticInfo<string, BuffInfo> _buffInfo = new StaticInfo<string, BuffInfo>("BuffInfo.xml");

        // Team Pushing Speed 정보
        private readonly StaticInfo<SizeType, TeamPushingSpeedInfo> _teamPushingSpeedInfo = new StaticInfo<SizeType, TeamPushingSpeedInfo>("TeamPushingSpeedInfo.xml");

        // Emotion 정보
        private readonly StaticInfo<int, EmotionInfo> _emotionInfo = new StaticInfo<int, EmotionInfo>("EmotionInfo.xml");

        // 엘릭서 획득 가능 재화 수 정보
        private readonly StaticInfo<int, DailyRewardLimitInfo> _dailyRewardLimitInfo = new StaticInfo<int, DailyRewardLimitInfo>("MysticOrbLevelTable/DailyRewardLimitInfo.json");

        // 매치 보상 정보
        private readonly StaticInfo<int, Common.StaticData.MysticOrbLevelTable.MatchRewardInfo> _matchRewardInfo = new StaticInfo<int, Common.StaticData.MysticOrbLevelTable.MatchRewardInfo>("MysticOrbLevelTable/MatchRewardInfo.json");

        // 미니언 정보
        private readonly StaticInfo<int, MinionInfo> _minionInfo = new StaticInfo<int, MinionInfo>("MinionInfo.xml");

        // 월 메시지 표출 되는 스킬 정보 
        private readonly StaticInfo<int, SkillTooltipInfo> _skillTooltipInfo = new StaticInfo<int, SkillTooltipInfo>("SkillTooltipInfo.xml");

        // 월 메시지 표출 되는 몬스터 정보 
        private readonly StaticInfo<int, MonsterTooltipInfo> _monsterTooltipInfo = new StaticInfo<int, MonsterTooltipInfo>("MonsterTooltipInfo.xml");

        // 미션 정보
        private readonly StaticInfo<int, MissionInfo> _missionInfo = new StaticInfo<int, MissionInfo>("Mission/MissionInfo.xml");

        // 미션 보상 정보
        private readonly StaticInfo<int, MissionRewardInfo> _missionRewardInfo = new StaticInfo<int, MissionRewardInfo>("Mission/MissionRewardInfo.json");

        // 주간 / 일일 미션 보상 정보
        private readonly StaticInfo<int, PeriodicMissionInfo> _periodicMissionInfo = new StaticInfo<int, PeriodicMissionInfo>("Mission/PeriodicMissionInfo.json");

        // 소환사 연출 정보
        private readonly StaticInfo<int, SummonerDirectingInfo> _summonerDirectingInfo = new StaticInfo<int, SummonerDirectingInfo>("SummonerDirectingInfo.xml");

        // 소환사 스킬 레벨업 정보
        private readonly StaticInfo<int, SummonerSkillLevelUpInfo> _summonerSkillLevelUpInfo = new StaticInfo<int, SummonerSkillLevelUpInfo>("SummonerSkillLevelUpInfo.json");

        // 스토어 정보
        private readonly StaticInfo<int, ProductInfo> _shopProductInfo = new StaticInfo<int, ProductInfo>("Shop/ProductInfo.json");
        /// <summary>
        /// Shop event entries keyed by int, exposed through ShopEventInfos.
        /// </summary>
        private readonly StaticInfo<int, EventInfo> _shopEventInfo = new StaticInfo<int, EventInfo>("Shop/EventInfo.json");

        // 엘릭서 대전 정보
        private readonly StaticInfo<ArenaMatchType, ElixirMatchInfo> _elixirMatchInfo = new StaticInfo<ArenaMatchType, ElixirMatchInfo>("ElixirMatchInfo.xml");

        // 인식표 뽑기 UI 
        private readonly StaticInfo<ConsumeGrade, CubeUIInfo> _cubeUIInfo = new StaticInfo<ConsumeGrade, CubeUIInfo>("Cube/CubeUIInfo.json");

        // 광고 보상 정보
        private readonly StaticInfo<int, AdsRewardInfo> _adsRewardInfo = new StaticInfo<int, AdsRewardInfo>("AdsRewardInfo.json");

        // 인식표 각 회차 별 정보
        private readonly StaticInfo<int, DisplayInfo> _cubeDisplayInfo = new StaticInfo<int, DisplayInfo>("Cube/CubeDisplayInfo.json");

        // 인식표 만들기 1회 당 받는 경험치
        private readonly StaticInfo<int, MakeCubeRewardInfo> _makeCubeRewardInfo = new StaticInfo<int, MakeCubeRewardInfo>("Mission/MakeCubeRewardInfo.json");

        // StarCandy 결제 재화
        private readonly StaticInfo<int, EtcProductInfo> _shopEtcProductInfo = new StaticInfo<int, EtcProductInfo>("Shop/EtcProductInfo.json");

        //VisualEffect 모음
        private readonly VAStaticInfoList<VisualEffectInfo> _visualEffectInfo = new VAStaticInfoList<VisualEffectInfo>("VisualEffectInfoList.xml", "Visual");

        //AudioEffect 모음
        private readonly VAStaticInfoList<AudioEffectInfo> _audioEffectInfo = new VAStaticInfoList<AudioEffectInfo>("AudioEffectInfoList.xml", "Audio");

        // MP 정보
        private readonly SpecificInfo<MpInfo> _mpInfo = new SpecificInfo<MpInfo>("MpInfo.xml");

        // 이펙트 정보
        private readonly SpecificInfo<EffectInfo> _effectInfo = new SpecificInfo<EffectInfo>("EffectInfo.xml");

        // Arrow 정보
        private readonly SpecificInfo<ArrowInfo> _arrowInfo = new SpecificInfo<ArrowInfo>("ArrowInfo.xml");

        // Directing 정보
        private readonly SpecificInfo<DirectingInfo> _directingInfo = new SpecificInfo<DirectingInfo>("DirectingInfo.xml");

        // LevelUp 정보
        private readonly SpecificInfo<LevelUpInfoList> _levelUpInfoList = new SpecificInfo<LevelUpInfoList>("LevelUpInfo.json");

        // NormalHit 정보
        private readonly SpecificInfo<NormalHitInfo> _normalHitInfo = new SpecificInfo<NormalHitInfo>("NormalHitInfo.xml");

        // Sound 정보
        private readonly SpecificInfo<SoundInfo> _soundInfo = new SpecificInfo<SoundInfo>("SoundInfo.xml");

        // Damage 계산식 정보
        private readonly SpecificInfo<DamageInfo> _damageInfo = new SpecificInfo<DamageInfo>("DamageInfo.xml");

        // Color 색상 정보
        private readonly SpecificInfo<ColorInfo> _colorInfo = new SpecificInfo<ColorInfo>("ColorInfo.xml");

        // Elixir Match Match Result 정보
        private readonly SpecificInfo<MatchRewardFixedInfo> _matchRewardFixedInfo = new SpecificInfo<MatchRewardFixedInfo>("MatchRewardFixedInfo.json");

        // GameLogic 정보
        private readonly SpecificInfo<GameLogicInfo> _gameLogicInfo = new SpecificInfo<GameLogicInfo>("GameLogicInfo.json");

        // 엘릭서 대전 오브 정보
        private readonly SpecificInfo<EloInfo> _eloInfo = new SpecificInfo<EloInfo>("MysticOrbLevelTable/EloInfo.json");

        // 스토리 관련 정보
        private readonly SpecificInfo<IntroInfo> _introInfo = new SpecificInfo<IntroInfo>("IntroInfo.xml"); 

        // 인식표 뽑기 가격 정보
        private readonly SpecificInfo<MakeCubeInfo> _makeCubeInfo = new SpecificInfo<MakeCubeInfo>("Cube/MakeCubeInfo.json");

        // 스테이지 정보
        private readonly SpecificInfo<StageInfo> _stageInfo = new SpecificInfo<StageInfo>("StageInfo.xml");

        // 확정 큐브
        private readonly SpecificInfo<Dictionary<int, List<FixedCubeInfo>>> _fixedCubeInfo = new SpecificInfo<Dictionary<int, List<FixedCubeInfo>>>("Cube/FixedCubeInfo.json");

        // ELO 매치 보상
        private readonly SpecificInfo<WinEloMatchRewardInfo> _winEloMatchRewardInfo = new SpecificInfo<WinEloMatchRewardInfo>("Mission/WinELOMatchRewardInfo.json");

        // 티어 정보 리그 승급 점수
        private readonly SpecificInfo<TierLeagueInfo> _tierLeagueInfo = new SpecificInfo<TierLeagueInfo>("Ranking/TierLeagueInfo.json");

        /// <summary>
        /// Tip data held as one object and read through GetOneLineTipInfo.
        /// </summary>
        private readonly SpecificInfo<OneLineTipInfo> _oneLineTipInfo = new SpecificInfo<OneLineTipInfo>("OneLineTipInfo.xml");

        // VIP 정보
        private readonly SpecificInfo<VipInfo> _vipInfo = new SpecificInfo<VipInfo>("System/VipInfo.json");
        /// <summary>
        /// Mission data for entering a new tier. GetNewTierEnterRewardInfo returns it.
        /// </summary>
        private readonly SpecificInfo<NewTierEnterMissionInfo> _newTierEnterMissionInfo = new SpecificInfo<NewTierEnterMissionInfo>("Mission/NewTierEnterMissionInfo.json");

        // 티어 별 정보 - ORB 레벨 추가 정보
        private readonly SpecificInfo<TierAdditionalInfo> _tierAdditionalInfo = new SpecificInfo<TierAdditionalInfo>("MysticOrbLevelTable/TierAdditionalInfo.json");

        /// <summary>
        /// Key-typed tables are keyed by a wrapper key type rather than a raw int or string. Like
        /// the keyed collections, they receive the truncate flag from Init.
        /// </summary>
        private readonly StaticTableInfo<IntegerKeyType, ActorTable> _actorTable = new StaticTableInfo<IntegerKeyType, ActorTable>("ActorTableInfo.json");

        /// <summary>
        /// The combo, sling and auto action tables share both key and parameter types and differ
        /// only in their source file.
        /// </summary>
        private readonly StaticTableInfo<ActionKeyType, MonsterActionParam> _comboActionTable = new StaticTableInfo<ActionKeyType, MonsterActionParam>("ComboActionTableInfo.json");
        private readonly StaticTableInfo<ActionKeyType, MonsterActionParam> _slingActionTable = new StaticTableInfo<ActionKeyType, MonsterActionParam>("SlingActionTableInfo.json");
        private readonly StaticTableInfo<ActionKeyType, MonsterActionParam> _autoActionTable = new StaticTableInfo<ActionKeyType, MonsterActionParam>("AutoActionTableInfo.json");

        private readonly StaticTableInfo<IntegerKeyType, SummonerActionParam> _summonerActionTable = new StaticTableInfo<IntegerKeyType, SummonerActionParam>("SummonerActionTableInfo.json");

        private readonly StaticTableInfo<SkillKeyType, SkillTable> _skillTable = new StaticTableInfo<SkillKeyType, SkillTable>("SkillTableInfo.json");
        private readonly StaticTableInfo<BuffKeyType, BuffTable> _buffTable = new StaticTableInfo<BuffKeyType, BuffTable>("BuffTableInfo.json");

        private readonly StaticTableInfo<IntegerKeyType, MinionTable> _minionTable = new StaticTableInfo<IntegerKeyType, MinionTable>("MinionTableInfo.json");

        /// <summary>
        /// Field initializers run before this body, so every wrapper already exists when reflection
        /// reads it. The three list fields are private instance fields too, but they match none of
        /// the interfaces and are skipped. GetFields does not guarantee declaration order, so load
        /// order within a group follows whatever reflection returns.
        /// </summary>
        private StaticInfoManager()
        {
            var fieldInfos = typeof(StaticInfoManager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (var fieldInfo in fieldInfos)
            {
                var info = fieldInfo.GetValue(this);

                var staticInfo = info as IStaticInfo;
                if (staticInfo != null)
                {
                    _staticInfos.Add(staticInfo);
                    // Because of this continue, a field that implements more than one interface
                    // goes only into the first matching group, checked in the order IStaticInfo,
                    // ISpecificInfo, IStaticTableInfo.
                    continue;
                }

                var specificInfo = info as ISpecificInfo;
                if (specificInfo != null)
                {
                    _specificInfos.Add(specificInfo);
                    continue;
                }

                var staticTableInfo = info as IStaticTableInfo;
                if (staticTableInfo != null)
                {
                    _staticTableInfos.Add(staticTableInfo);
                    continue;
                }
            }
        }

        /// <summary>
        /// Loads the registered wrappers from resourcePath: keyed collections first, then
        /// single-object settings, then key-typed tables. Single-object settings are not given the
        /// truncate flag; they get only the path, the binary flag and the reload flag.
        /// </summary>
        public void Init(string resourcePath, bool isBinary = false, bool truncate = true, bool isReload = false)
        {
            ResourcePath = resourcePath;

            foreach (var staticInfo in _staticInfos)
                staticInfo.Init(resourcePath, isBinary, truncate, isReload);

            foreach (var specificInfo in _specificInfos)
                specificInfo.Init(resourcePath, isBinary, isReload);

            foreach (var staticTableInfo in _staticTableInfos)
                staticTableInfo.Init(resourcePath, isBinary, truncate, isReload);
        }

        // 액터 정보
        public StaticInfo<int, Common.StaticData.Actor.ActorInfo> ActorInfos
        {
            // Collection properties return the container itself, so callers do their own keyed
            // lookups on it.
            get { return _actorInfo; }
        }

        // 콤보 액션 정보
        public StaticInfo<int, ComboActionInfo> ComboActionInfos
        {
            get { return _comboActionInfo; }
        }

        // 슬링 액션 정보
        public StaticInfo<int, SlingActionInfo> SlingActionInfos
        {
            get { return _slingActionInfo; }
        }

        // 오토 액션 정보
        public StaticInfo<int, AutoActionInfo> AutoActionInfos
        {
            get { return _autoActionInfo; }
        }

        // 소환사 정보
        public StaticInfo<int, SummonerActionInfo> SummonerActionInfos
        {
            get { return _summonerActionInfo; }
        }

        // 무브 정보
        public StaticInfo<int, MoveInfo> MoveInfos
        {
            get { return _moveInfo; }
        }

        // 스킬 정보
        public StaticInfo<int, SkillInfo> SkillInfos
        {
            get { return _skillInfo; }
        }

        // 오브 정보
        public StaticInfo<int, OrbInfo> OrbInfos
        {
            // Returns the OrbStaticInfo instance typed as its base StaticInfo, so callers see only
            // the base members.
            get { return _orbInfo; }
        }

        // Shake 정보
        public StaticInfo<string, ShakeInfo> ShakeInfos
        {
            get { return _shakeInfo; }
        }

        // Buff 정보
        public StaticInfo<string, BuffInfo> BuffInfos
        {
            get { return _buffInfo; }
        }

        // Emotion 정보
        public StaticInfo<int, EmotionInfo> EmotionInfos
        {
            get { return _emotionInfo; }
        }

        //elixir limit
        public StaticInfo<int, DailyRewardLimitInfo> DailyRewardLimitInfos
        {
            get { return _dailyRewardLimitInfo; }
        }

        // 미니언 정보
        public StaticInfo<int, MinionInfo> MinionInfos
        {
            get { return _minionInfo; }
        }

        //월 메시지 표출 되는 스킬
        public StaticInfo<int, SkillTooltipInfo> SkillTooltipInfos
        {
            get { return _skillTooltipInfo; }
        }

        //월 메시지 표출 되는 몬스터
        public StaticInfo<int, MonsterTooltipInfo> MonsterTooltipInfos
        {
            get { return _monsterTooltipInfo; }
        }

        // 미션 정보
        public StaticInfo<int, MissionInfo> MissionInfos
        {
            get { return _missionInfo; }
        }

        // 미션 보상 정보
        public StaticInfo<int, MissionRewardInfo> MissionRewardInfos
        {
            get { return _missionRewardInfo; }
        }

        // 주간 / 일일 미션 보상 정보
        public StaticInfo<int, PeriodicMissionInfo> PeriodicMissionInfos
        {
            get { return _periodicMissionInfo; }
        }

        // 소환사 연출 정보
        public StaticInfo<int, SummonerDirectingInfo> SummonerDirectingInfos
        {
            get { return _summonerDirectingInfo; }
        }

        // 소환사 스킬 레벨업 정보
        public StaticInfo<int, SummonerSkillLevelUpInfo> SummonerSkillLevelUpInfos
        {
            get { return _summonerSkillLevelUpInfo; }
        }

        // 스토어 정보
        public StaticInfo<int, ProductInfo> ShopProductInfos
        {
            get { return _shopProductInfo; }
        }

        public StaticInfo<int, EventInfo> ShopEventInfos
        {
            get { return _shopEventInfo; }
        }

        // 엘릭서 대전 정보
        public StaticInfo<ArenaMatchType, ElixirMatchInfo> ElixirMatchInfos
        {
            get { return _elixirMatchInfo; }
        }

        //인식표 뽑기 UI 
        public StaticInfo<ConsumeGrade, CubeUIInfo> CubeUIInfos
        {
            get { return _cubeUIInfo; }
        }

        // 광고 보상 정보
        public StaticInfo<int, AdsRewardInfo> AdsRewardInfos
        {
            get { return _adsRewardInfo; }
        }

        //인식표 각 회차 별 정보
        public StaticInfo<int, DisplayInfo> CubeDisplayInfos
        {
            get { return _cubeDisplayInfo; }
        }

        // 인식표 만들기 1회당 경험치 보상 정보
        public StaticInfo<int, MakeCubeRewardInfo> MakeCubeRewardInfos
        {
            get { return _makeCubeRewardInfo; }
        }

        // StarCandy 결제 재화
        public StaticInfo<int, EtcProductInfo> EtcProductInfos
        {
            get { return _shopEtcProductInfo; }
        }

        // VisualEffect 모음 정보
        public VAStaticInfoList<VisualEffectInfo> VisualEffectInfos
        {
            // The effect lists are returned as containers. They are loaded only if their type
            // implements one of the interfaces checked in the constructor.
            get { return _visualEffectInfo; }
        }

        // AudioEffect 모음 정보
        public VAStaticInfoList<AudioEffectInfo> AudioEffectInfos
        {
            get { return _audioEffectInfo; }
        }

        // MP 정보
        public MpInfo MpInfo
        {
            // Single-object settings return the result of Get() on each read, not the wrapper, so
            // callers work with the data object directly.
            get { return _mpInfo.Get(); }
        }

        // 이펙트 정보
        public EffectInfo EffectInfo
        {
            get { return _effectInfo.Get(); }
        }

        // Arrow 정보
        public ArrowInfo ArrowInfo
        {
            get { return _arrowInfo.Get(); }
        }

        // Directing 정보
        public DirectingInfo DirectingInfo
        {
            get { return _directingInfo.Get(); }
        }

        /// <summary>
        /// Delegates to Retrieve on the loaded level-up list. What happens for an unknown grade and
        /// level pair is decided there.
        /// </summary>
        public LevelUpInfo LevelUpInfo(MonsterGrade type, int level)
        {
            return _levelUpInfoList.Get().Retrieve(type, level);
        }

        // 등급 별 최대 레벨
        public int LevelUpInfoGetMaxLevel(MonsterGrade type)
        {
            // Reads the same loaded list as LevelUpInfo and delegates to its GetMaxLevel.
            return _levelUpInfoList.Get().GetMaxLevel(type);
        }

        // Sound 정보
        public SoundInfo SoundInfo
        {
            get { return _soundInfo.Get(); }
        }

        // Damage 계산식 정보
        public DamageInfo DamageInfo
        {
            get { return _damageInfo.Get(); }
        }

        // Color 색상 정보
        public ColorInfo ColorInfo
        {
            get { return _colorInfo.Get(); }
        }

        // 엘릭서 오브 정보
        public EloInfo EloInfos {
            get { return _eloInfo.Get(); }
        }

        /// <summary>
        /// Scans the Elo thresholds in list order and stops at the first one that elo has not
        /// reached, returning that entry's Level minus one. The items must therefore be in
        /// ascending Elo order. Example: with entries (Elo 1000, Level 1) and (Elo 1500, Level 2),
        /// elo 800 gives 0 and elo 1200 gives 1.
        /// </summary>
        public int GetMysticOrbLevel(int elo)
        {
            var eloInfoList = _eloInfo.Get().items;

            int index = 0;
            for(; index < eloInfoList.Count; ++index)
            {
                if (elo < eloInfoList[index].Elo)
                    return eloInfoList[index].Level - 1;
            }

            // Reached only when elo is at or above every threshold; the last entry's level is
            // returned without subtracting one. Continuing the example, elo 2000 gives 2.
            return eloInfoList[index - 1].Level;
        }

        /// <summary>
        /// Works out the orb level, including league levels above the Elo table, then looks for a
        /// row with exactly that Level.
        /// </summary>
        public int GetAdditionalSummonerHp(int arenaPoint)
        {
            var orbLevel = GetOrbLevelWithLeague(arenaPoint);
            var tierAdditionalInfoList = _tierAdditionalInfo.Get().items;

            var index = 0;
            for(; index < tierAdditionalInfoList.Count; ++index)
            {
                if(tierAdditionalInfoList[index].Level == orbLevel)
                    return tierAdditionalInfoList[index].AdditionalSummonerHp;
            }

            // When no row matches exactly, the last row's bonus is used, so a level beyond the
            // table gets the final value.
            return tierAdditionalInfoList[index - 1].AdditionalSummonerHp;
        }

        /// <summary>
        /// Gives the same result as GetMysticOrbLevel while arenaPoint is below some Elo threshold.
        /// Past the last threshold, it keeps counting through the tier league grades.
        /// </summary>
        private int GetOrbLevelWithLeague(int arenaPoint)
        {
            var eloInfoList = _eloInfo.Get().items;

            int index = 0;
            int maxLevel = 0;

            for(; index < eloInfoList.Count; ++index)
            {
                // Holds the level of the entry just checked, so after the loop it equals the last
                // entry's level.
                maxLevel = eloInfoList[index].Level;

                if (arenaPoint < eloInfoList[index].Elo)
                    return eloInfoList[index].Level - 1;
            }

            // Each league grade threshold that arenaPoint has reached adds one level. Example:
            // last Elo level 20 and grade thresholds 3000 and 3500 give 3200 → 21 and 2900 → 20.
            var grades = _tierLeagueInfo.Get().Grades;
            for (index = 0; index < grades.Count; index++)
            {
                if(arenaPoint < grades[index].Elo)
                    return maxLevel + index;
            }

            // arenaPoint has passed every grade threshold, so the result is maxLevel plus
            // grades.Count; in the example, 4000 gives 22.
            return maxLevel + index;
        }

        //엘릭서 대전 매칭 결과 화면 정보
        public MatchRewardFixedInfo MatchRewardFixedInfo
        {
            get { return _matchRewardFixedInfo.Get(); }
        }

        // 엘릭서 대전 GameLogic 정보
        public GameLogicInfo GameLogicInfo
        {
            get { return _gameLogicInfo.Get(); }
        }

        // 인식표 뽑기에 필요한 정보
        public MakeCubeInfo MakeCubeInfos
        {
            get { return _makeCubeInfo.Get(); }
        }

        // 스테이지 정보
        public StageInfo StageInfo
        {
            get { return _stageInfo.Get(); }
        }

        // ELO 매치 승리보상
        public WinEloMatchRewardInfo.RewardData GetWinEloMatchRewards(int mysticOrbLevel)
        {
            // Returns the first win reward whose Level matches. If none matches, FirstOrDefault
            // yields the type's default value, which callers must handle.
            return _winEloMatchRewardInfo.Get().WinReward.Where(x => x.Level == mysticOrbLevel).FirstOrDefault();
        }

        // ELO 매치 완주 보상
        public WinEloMatchRewardInfo.RewardData GetCompleteEloMatchRewards(int mysticOrbLevel)
        {
            // Same lookup as the win reward, but over CompleteReward.
            return _winEloMatchRewardInfo.Get().CompleteReward.Where(x => x.Level == mysticOrbLevel).FirstOrDefault();
        }

        // 티어 정보 리그 승급 점수
        public TierLeagueInfo GetTierLeagueInfo()
        {
            return _tierLeagueInfo.Get();
        }

        public OneLineTipInfo GetOneLineTipInfo()
        {
            return _oneLineTipInfo.Get();
        }

        public VipInfo GetVipInfo()
        {
            return _vipInfo.Get();
        }

        public NewTierEnterMissionInfo GetNewTierEnterRewardInfo()
        {
            return _newTierEnterMissionInfo.Get();
        }

        // 티어 정보 가져오기
        public ConsumeGrade GetTierLeagueGrade(int elo)
        {
            // Returns the grade of the last threshold that elo has reached, assuming ascending Elo
            // order. It returns Unknown when elo is below the first threshold or the list is
            // empty. Example: grades (1000, A) and (2000, B) give 500 → Unknown, 1500 → A and 2500
            // → B.
            var prev = ConsumeGrade.Unknown;
            var grades = _tierLeagueInfo.Get().Grades;

            for(var i = 0; i < grades.Count; i++)
            {
                if(elo < grades[i].Elo) {
                    return prev;
                }
                prev = grades[i].Grade;
            }

            return prev;
        }

        /// <summary>
        /// Key-typed tables are exposed as containers, and lookups use their own key types.
        /// </summary>
        public StaticTableInfo<IntegerKeyType, ActorTable> ActorTable { get { return _actorTable; } }

        public StaticTableInfo<ActionKeyType, MonsterActionParam> ComboActionParamTable { get { return _comboActionTable; } }
        public StaticTableInfo<ActionKeyType, MonsterActionParam> SlingActionParamTable { get { return _slingActionTable; } }

        public StaticTableInfo<IntegerKeyType, SummonerActionParam> SummonerActionParamTable { get { return _summonerActionTable; } }

        public StaticTableInfo<SkillKeyType, SkillTable> SkillTable { get { return _skillTable; } }
        public StaticTableInfo<BuffKeyType, BuffTable> BuffTable { get { return _buffTable; } }

        public StaticTableInfo<IntegerKeyType, MinionTable> MinionTable { get { return _minionTable; } }
        
        /// <summary>
        /// Intro data, read through Get() like the other single-object settings.
        /// </summary>
        public IntroInfo IntroInfo { get { return _introInfo.Get(); } }
    }
}
