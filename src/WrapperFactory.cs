/// <summary>
/// Delegate type for a parameterless method that produces an IJsonWrapper.
/// </summary>
public delegate IJsonWrapper WrapperFactory();
