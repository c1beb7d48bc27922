/// <summary>
/// Callback that receives a name string when a name updates.
/// </summary>
public delegate void UpdateName(string name);
