/// <summary>
/// Names eight pressed-key states covering speed, movement and turning directions.
/// </summary>
public enum PressedKeyCode
{
    SpeedUpPressed, SpeedDownPressed, ForwardPressed, BackPressed, LeftPressed, RightPressed, TurnLeftPressed, TurnRightPressed
}
