/*
 * Two small contracts: one exposes a settings object, the other accepts trace messages.
 */
namespace utils
{
    public interface ISettingsProvider<TSettings>
    {
        TSettings Settings { get; }
    }
    public interface ITracer
    {
        void Trace(string msg);
    }
}
