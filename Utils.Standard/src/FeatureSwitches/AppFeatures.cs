/*
 * Holds a private list of feature switches over struct values T.
 */
using System.Collections.Generic;

namespace Utils.FeatureSwitches
{
    public class AppFeatures<T> where T : struct
    {
        private List<FeatureSwitch<T>> _appFeatures;
    }
}
