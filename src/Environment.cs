/// <summary>
/// The kinds of track a stretch is spawned for.
/// </summary>
public enum Environment
{
    Forest,
    Sea,
    Space,
    Desert,
    Mountain,
    Cave
}
