/*
 * Wraps a value of T with a default state; the value comes from the constructor or, within the
 * assembly, from the Value setter.
 */
namespace Utils.FeatureSwitches
{
    public class FeatureSwitch<T>
    {
        private T _value;

        private FeatureDefaultState _defaultState;

        internal T Value
        {
            set { _value = value; }
        }

        public FeatureDefaultState DefaultState
        {
            private get { return _defaultState; }
            set { _defaultState = value; }
        }

        public FeatureSwitch(T value)
        {
            _value = value;
        }
    }
}
