/// <summary>
/// Signature for event handlers that take no arguments and return an int.
/// </summary>
public delegate int eventfunc();
