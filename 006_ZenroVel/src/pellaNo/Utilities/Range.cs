// pellaNo.Utilities.Range<T>, missing from the repo: a min/max pair (reward, price and style bounds
// read from the data tables). Written from its callers: a struct (they copy one out of a dictionary,
// change it and store it back, and call Set on fields never assigned), whose Min and Max are fields
// (passed as out arguments), set together by Set or the constructor.
using System;

namespace pellaNo.Utilities
{
    [Serializable]
    public struct Range<T>
    {
        public T Min;
        public T Max;

        public Range(T min, T max)
        {
            Min = min;
            Max = max;
        }

        public void Set(T min, T max)
        {
            Min = min;
            Max = max;
        }
    }
}
