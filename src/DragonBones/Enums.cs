/*
 * Groups the enums DragonBones uses for actions, fade-out, armatures, blending, bone dirtiness,
 * bounding boxes, displays, events, region codes and tweens. Several of them put None at -1, so
 * their other members start at 0.
 */
namespace DragonBones
{
    public enum ActionType
    {
        None = -1,
        Play = 0,
    }

    public enum AnimationFadeOutMode
    {
        None = 0,
        SameLayer = 1,
        SameGroup = 2,
        SameLayerAndGroup = 3,
        All = 4,
    }

    public enum ArmatureType
    {
        None = -1,
        Armature = 0,
        MovieClip = 1,
        Stage = 2,
    }

    public enum BlendMode
    {
        None = -1,
        Normal = 0,
        Add = 1,
        Alpha = 2,
        Darken = 3,
        Difference = 4,
        Erase = 5,
        HardLight = 6,
        Invert = 7,
        Layer = 8,
        Lighten = 9,
        Multiply = 10,
        Overlay = 11,
        Screen = 12,
        Subtract = 13,
    }

    internal enum BoneTransformDirty
    {
        None = 0,
        Self = 1,
        All = 2,
    }

    public enum BoundingBoxType
    {
        None = -1,
        Rectangle = 0,
        Ellipse = 1,
        Polygon = 2,
    }

    public enum DisplayType
    {
        None = -1,
        Image = 0,
        Armature = 1,
        Mesh = 2,
        BoundingBox = 3,
    }

    public enum EventType
    {
        None = -1,
        Frame = 10,
        Sound = 11,
    }

    /// <summary>
    /// Left, Right, Top and Bottom are the single bits 1, 2, 4 and 8, so they can be combined with
    /// bitwise OR. For example, a point left of and above a box gets 1 | 4 = 5, while 0 means
    /// inside.
    /// </summary>
    internal enum OutCode
    {
        InSide = 0,
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8,
    }

    internal enum TweenType
    {
        None = 0,
        Once = 1,
        Always = 2,
    }
}
