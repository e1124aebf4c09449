/*
 * Lists three default states for a feature; Enabled, as the zero member, is the enum's default
 * value.
 */
namespace Utils.FeatureSwitches
{
    public enum FeatureDefaultState
    {
        Enabled,
        Unavailable,
        RequiresPurchase
    }
}
