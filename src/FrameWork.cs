/// <summary>
/// Delegate for a coroutine body that takes a ParamTable and returns an IEnumerator.
/// </summary>
public delegate System.Collections.IEnumerator MonoCoroutine(ParamTable table);
