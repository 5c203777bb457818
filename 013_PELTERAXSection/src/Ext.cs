namespace PELTERA.XSection
{
	/// <summary>
	/// 各管理クラスで利用される拡張メソッドです＾q＾
	/// </summary>
	internal static class Ext
	{
		/// <summary>
		/// string型のToString()メソッドとの違いは、
		/// nullを""にしてくれる点。
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static string ToStrOrEmpty(this object obj)
		{
			// Calls ToString on any other object, so the result depends on that type's override.
			return (obj == null) ? Common.EMPTY : obj.ToString();
		}

		/// <summary>
		/// 規定値未満の値を0に変換します
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public static double ToIgnoreDelte(this double val)
		{
			return Util.CheckZero(val) ? 0 : val;
		}

		/// <summary>
		/// nullか、もしくはstring.Empty同様の状態であるかを調べます。
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static bool IsNullOrEmptyStr(this object obj)
		{
			// Whitespace-only strings count as not empty.
			return string.IsNullOrEmpty(obj.ToStrOrEmpty());
		}

		/// <summary>
		/// ToDictionaryと同様に、キー順のSortedDictionaryを作ります。
		/// </summary>
		public static System.Collections.Generic.SortedDictionary<TKey, TValue> ToSortedDictionary<TSource, TKey, TValue>(this System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TSource, TValue> valueSelector)
		{
			var result = new System.Collections.Generic.SortedDictionary<TKey, TValue>();
			foreach (var item in source)
			{
				result.Add(keySelector(item), valueSelector(item));
			}
			return result;
		}
	} // end class
}
