/*
 * Identifies the seven steps an ad waterfall can use, numbered 0 to 6 in declaration order.
 */
namespace Common.Managers
{
    public enum WaterfallStepIdentifier
    {
        TAPJOY_WITH_FLOOR,
        TAPJOY_FLOOR_1,
        TAPJOY_FLOOR_2,
        TAPJOY_FLOOR_3,
        TAPJOY_FLOOR_4,
        TAPJOY_WITHOUT_FLOOR,
        HEYZAP
    }
}
