/// <summary>
/// Parameterless callback with no return value, raised when something finishes.
/// </summary>
public delegate void Complete();
