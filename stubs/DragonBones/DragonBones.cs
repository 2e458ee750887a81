// Stand-in for the DragonBones runtime. This is NOT the real library: only the types that
// src/DragonBones names, empty, so those files compile.
namespace DragonBones
{
    public class WorldClock
    {
    }

    public class EventObject
    {
    }

    public class Armature
    {
    }

    public class Animation
    {
    }
}
