/// <summary>
/// Two game modes, Interface and Gameplay, with Interface as the default value 0.
/// </summary>
public enum GameMode
{
    Interface,
    Gameplay
}
