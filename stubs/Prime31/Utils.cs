// Stand-ins for Prime31's Utils.logObject and its fire() extension methods on actions.
using System;
using System.Collections;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			if (obj is IEnumerable list && !(obj is string))
			{
				foreach (object item in list)
					UnityEngine.Debug.Log(item);
			}
			else
				UnityEngine.Debug.Log(obj);
		}
	}

	public static class ActionExtensions
	{
		public static void fire(this Action handler)
		{
			if (handler != null)
				handler();
		}

		public static void fire<T>(this Action<T> handler, T param)
		{
			if (handler != null)
				handler(param);
		}

		public static void fire<T, U>(this Action<T, U> handler, T first, U second)
		{
			if (handler != null)
				handler(first, second);
		}
	}
}
