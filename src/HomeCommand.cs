/// <summary>
/// Three commands numbered 0 to 2, with None set to -1, outside that range.
/// </summary>
public enum HomeCommand
{
    None = -1,
    NewGame = 0,
    Continue = 1,
    Quit = 2,
}
