using System.Collections.Generic;
using Common.Types;

namespace Common.StaticData.Ranking
{
    /// <summary>
    /// League grades by the rating at which each starts, by rising Elo.
    /// </summary>
    public class TierLeagueInfo
    {
        public List<GradeData> Grades = new List<GradeData>();

        public class GradeData
        {
            public ConsumeGrade Grade;
            public int Elo;
        }
    }
}
