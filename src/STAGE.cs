/// <summary>
/// Three stage values, numbered zero to two by declaration order.
/// </summary>
public enum STAGE
{
    EnemySpaw,
    DrainBoom,
    Bot1
}
