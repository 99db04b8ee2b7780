using System;

/// <summary>
/// IVoipPCMSource interface allows using Voice SDK as streaming PCM source for the microphone data.
/// </summary>
namespace Oculus.Platform
{
/// <summary>
/// GetPCM may fill fewer than length floats, so read only the count it returns. PeekSizeElements
/// tells how many are waiting before a call.
/// </summary>
public interface IVoipPCMSource
{
    /// <summary>
    /// Invoked to get the PCM data from the source.
    /// </summary>
    /// <param name="dest">PCM data destination buffer.</param>
    /// <param name="length">Size of destination buffer.</param>
    /// <returns>Number of valid floats in the dest buffer.</returns>
    int GetPCM(float[] dest, int length);
    /// <summary>
    /// Invoked to set sender ID for the VOIP connection.
    /// </summary>
    void SetSenderID(UInt64 senderID);
    /// <summary>
    /// Invoked on Update of the Unity audio behaviour - usefult to process input from microphone for example.
    /// </summary>
    void Update();
    /// <summary>
    /// Returns number of available floats in the source.
    /// </summary>
    int PeekSizeElements();
}
}
