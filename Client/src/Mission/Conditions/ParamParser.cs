/*
 * Reads typed values from a condition's parameter list: every getter goes through GetString, which
 * takes the first entry of the requested type, throws KeyNotFoundException if there is none, and
 * then the getter parses that string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Common.StaticData.Mission;
using Common.Types;

namespace Mission.Conditions
{
    /// <summary>
    /// Reads the first parameter of a type; a missing one throws.
    /// </summary>
    public static class ParamParser
    {
        public static string GetString(List<ConditionParam> param, ConditionParamType type)
        {
            var found = param.Find(p => p.Type == type);
            if (found == null)
                throw new KeyNotFoundException("Condition param not found : " + type);
            return found.Value;
        }

        public static int GetInt(List<ConditionParam> param, ConditionParamType type)
        {
            return int.Parse(GetString(param, type), CultureInfo.InvariantCulture);
        }

        public static float GetFloat(List<ConditionParam> param, ConditionParamType type)
        {
            // With the invariant culture, "1.5" reads as 1.5 on every device, including locales
            // that use a comma as the decimal mark.
            return float.Parse(GetString(param, type), CultureInfo.InvariantCulture);
        }

        public static bool GetBool(List<ConditionParam> param, ConditionParamType type)
        {
            return bool.Parse(GetString(param, type));
        }

        public static TeamType GetTeam(List<ConditionParam> param)
        {
            // Enum.Parse without ignoreCase matches names case-sensitively, so "Blue" parses and
            // "blue" throws.
            return (TeamType)Enum.Parse(typeof(TeamType), GetString(param, ConditionParamType.Team));
        }
    }
}
