/*
 * Declares the contracts DragonBones objects share. One is an object advanced by passed time under
 * a WorldClock. Another is an armature proxy that also dispatches events. The third is a
 * string-keyed event dispatcher whose listeners receive both the type and the event object.
 */
namespace DragonBones
{
    public interface IAnimateble
    {
        void AdvanceTime(float passedTime);

        WorldClock clock { get; set; }
    }

    public interface IArmatureProxy : IEventDispatcher<EventObject>
    {
        void _onClear();

        void Dispose(bool disposeProxy);

        Armature armature { get; }

        Animation animation { get; }
    }

    public interface IEventDispatcher<T>
    {
        bool HasEventListener(string type);

        void AddEventListener(string type, ListenerDelegate<T> listener);

        void RemoveEventListener(string type, ListenerDelegate<T> listener);

        void DispatchEvent(string type, T eventObject);
    }

    public delegate void ListenerDelegate<T>(string type, T eventObject);
}
