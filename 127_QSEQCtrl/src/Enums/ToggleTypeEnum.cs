/*
 * Names the level a toggle acts on: test plan, section group or segment group.
 */
namespace QSEQCtrl.Enums
{
    public enum ToggleTypeEnum
    {
        TEST_PLAN,
        SECTION_GROUP,
        SEGMENT_GROUP
    }
}
