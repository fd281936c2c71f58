/// <summary>
/// Array helpers used as extension methods.
/// </summary>
public static class Extensions {

	/// <summary>
	/// Returns a new array one longer than a, holding a's items and then item; a itself is not
	/// changed, so callers assign the result back.
	/// </summary>
	public static T[] AddItemToArray<T>(this T[] a, T item) {
		T[] result = new T[a.Length + 1];
		a.CopyTo(result, 0);
		result[a.Length] = item;
		return result;
	}
}
