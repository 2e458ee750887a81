/// <summary>
/// Lets an implementer report, as a System.Type, the base class it is registered under.
/// </summary>
public interface IRegisteredComponent
{
    System.Type GetRegisteredComponentBaseClassType();
}
