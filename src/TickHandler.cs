/// <summary>
/// Parameterless callback with no return value, called on each tick.
/// </summary>
public delegate void TickHandler();
