/*
 * Holds one arena's actors in a public list that callers fill directly, and answers each query
 * with a fresh LINQ scan and, for the list queries, a new list.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Types;

/// <summary>
/// The actors of one arena.
/// </summary>
public class ActorContainer
{
    public readonly List<ActorBase> Actors = new List<ActorBase>();

    public List<ActorBase> GetActors(TeamType team)
    {
        return Actors.Where(actor => actor.Team == team).ToList();
    }

    public List<Actor> GetMonsters(TeamType team)
    {
        // Monsters are Actor instances that are not summoners, so plain ActorBase entries never
        // show up here or in GetMonster.
        return Actors.OfType<Actor>().Where(actor => actor.Team == team && !actor.IsSummoner).ToList();
    }

    public Actor GetMonster(int serial)
    {
        return Actors.OfType<Actor>().FirstOrDefault(actor => actor.Serial == serial && !actor.IsSummoner);
    }

    public Actor GetSummoner(TeamType team)
    {
        return Actors.OfType<Actor>().FirstOrDefault(actor => actor.Team == team && actor.IsSummoner);
    }
}
