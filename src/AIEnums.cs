/// <summary>
/// Enumerations for computer-controlled fighters: how attack desirability scores combine, behaviour
/// stance, block height, a two-valued flag and the kinds of condition that can be checked.
/// </summary>
public enum AIAttackDesirabilityCalculation
{
    Average,
    ClampedSum,
    Max,
    Min
}

public enum AIBehavior
{
    Any,
    VeryDefensive,
    Defensive,
    Balanced,
    Aggressive,
    VeryAggressive
}

public enum AIBlocking
{
    Air,
    High,
    Low
}

public enum AIBoolean
{
    TRUE,
    FALSE
}

public enum AIConditionType
{
    Idle,
    HorizontalMovement,
    VerticalMovement,
    HealthStatus,
    GaugeStatus,
    Distance,
    Attacking,
    Blocking,
    Stunned,
    Down
}
