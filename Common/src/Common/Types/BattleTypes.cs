namespace Common.Types
{
    public enum TeamType
    {
        Blue,
        Red
    }

    public enum AttackType
    {
        Combo,
        Sling,
        Skill,
        Auto
    }

    public enum ChangeHpReason
    {
        Damage,
        Heal
    }

    /// <summary>
    /// What a tutorial-mission condition parameter holds.
    /// </summary>
    public enum ConditionParamType
    {
        StepChange,
        TrueFalse,
        DamageValue,
        TargetIndex,
        LocalKey,
        DelayTime,
        StayTime,
        RemoveCondition,
        Reset,
        Team
    }

    /// <summary>
    /// Result of a lobby server request.
    /// </summary>
    public enum ErrorCode
    {
        None,
        NotFound
    }

    public enum LobbyErrors
    {
        OK,
        InvalidNickname,
        NotFound
    }
}
