/// <summary>
/// IMicrophone interface allows using Voice SDK as streaming PCM source for the microphone data.
/// </summary>
namespace Oculus.Platform
{
/// <summary>
/// Driven through Start, Stop and Update. Update returns the newest samples as floats.
/// </summary>
public interface IMicrophone
{
    /// <summary>
    /// Invoked when the microphone changes state from stopped to started.
    /// </summary>
    void Start();
    /// <summary>
    /// Invoked when the microphone changes state from started to stopped.
    /// </summary>
    void Stop();
    /// <summary>
    /// Invoked to get the newest data from the microphone.
    /// </summary>
    float[] Update();
}
}
