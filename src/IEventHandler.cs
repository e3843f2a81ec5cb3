/// <summary>
/// Receives EventManager's events by type name with an untyped payload.
/// </summary>
public interface IEventHandler
{
    void OnEvent(string type, object data);
}
