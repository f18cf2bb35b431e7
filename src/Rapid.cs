/// <summary>
/// The rapids spawner: river rows laid out from its own rock prefabs.
/// </summary>
public class Rapid : GenerateRiverObs
{
}
