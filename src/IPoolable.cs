/// <summary>
/// Generic pool contract: Acquire returns a T, and Release takes a T back.
/// </summary>
public interface IPoolable<T>
{
	T Acquire();

	void Release(T obj);
}
