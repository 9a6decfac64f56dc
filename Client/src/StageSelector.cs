/*
 * Gives the tutorial stage id from the static stage table.
 */
using Common.StaticInfo;

public static class StageSelector
{
    public static int GetStageIdInTutorial()
    {
        return StaticInfoManager.Instance.StageInfo.TutorialStageId;
    }
}
