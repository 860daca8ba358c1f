namespace Telnovik.Utils
{
    // Named by UIWindow's alias; no caller uses a member yet
    public interface ILogger
    {
    }
}
