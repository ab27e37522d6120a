/*
 * Contract that applies to a skeleton, given previous and current times, an event list and an
 * alpha.
 */
namespace Spine
{
    public interface Timeline
    {
        void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha);
    }
}
