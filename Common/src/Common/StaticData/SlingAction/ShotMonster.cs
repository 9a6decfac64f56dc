/*
 * Sling action data with a buff id. Its hit count is always zero, and the tooltip count inherits
 * that zero.
 */
namespace Common.StaticData.SlingAction
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType("ShotMonster")]
    public class ShotMonster:SlingActionInfo
    {
        public string BuffId;
        
        public override int HitCount
        {
            get { return 0; }
        }
    }
}
