/// <summary>
/// Two named animation states, Idle and Kick, numbered 0 and 1 by default.
/// </summary>
public enum Megatron2AnimationStates
{
    Idle,
    Kick
}
