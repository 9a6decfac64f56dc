/*
 * Builds a fresh tutorial world for each test. The constructor destroys all objects, coroutines
 * and tweens, reloads the shipped static data, builds the arena scene, collects every active
 * ActorBase and starts the first active StepController on the mission. Mission turns text lines
 * into a MissionInfo, Get finds an actor by serial, and Post sends an event through the shared
 * EventSystem, so tests can drive conditions directly.
 */
using System;
using System.Linq;
using Common.StaticData.Mission;
using Common.StaticInfo;
using Common.Types;
using Events;
using Example;
using Mission;
using UnityEngine;

namespace Tests
{
    /// <summary>
    /// A fresh tutorial arena whose StepController runs a mission.
    /// </summary>
    public class Arena
    {
        public readonly StepController Steps;
        public readonly ActorContainer Actors = new ActorContainer();

        public Arena(MissionInfo mission)
        {
            EngineLoop.DestroyAll();
            StaticInfoManager.Instance.Init(StaticDataTests.Shipped, isReload: true);
            ArenaScene.Build();
            Actors.Actors.AddRange(UnityEngine.Object.FindObjectsOfType<ActorBase>());
            Steps = UnityEngine.Object.FindObjectOfType<StepController>();
            Steps.Run(mission, Actors);
        }

        public Arena(params string[][] steps) : this(Mission(steps))
        {
        }

        /// <summary>
        /// A mission from lines such as "ClearInNTurn StepChange=2", one array a step.
        /// </summary>
        public static MissionInfo Mission(params string[][] steps)
        {
            var mission = new MissionInfo();
            foreach (var step in steps)
            {
                var info = new MissionStepInfo();
                foreach (var line in step)
                {
                    // "ClearInNTurn StepChange=2" gives a condition named ClearInNTurn with one
                    // StepChange param whose Value is "2"; a word with no '=' or an unknown type
                    // name throws.
                    var words = line.Split(' ');
                    info.Conditions.Add(new ConditionInfo
                    {
                        Name = words[0],
                        Params = words.Skip(1).Select(word => new ConditionParam
                        {
                            Type = (ConditionParamType)Enum.Parse(typeof(ConditionParamType), word.Split('=')[0]),
                            Value = word.Split('=')[1]
                        }).ToList()
                    });
                }
                mission.Steps.Add(info);
            }
            return mission;
        }

        public Actor Get(int serial)
        {
            return (Actor)Actors.Actors.First(actor => actor.Serial == serial);
        }

        public static void Post(EventAttributeType type, EventParamType param = null)
        {
            EventSystem.Instance.Post(type, param);
        }
    }
}
