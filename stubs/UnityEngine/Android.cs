// Stand-in for Unity's Android bridge (AndroidJavaClass / AndroidJavaObject): a small simulated Android device with no apps installed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaException : Exception { public AndroidJavaException(string message) : base(message) { } }

	public class AndroidJavaObject
	{
		// the device's installed packages: none
		internal static readonly List<string> installedPackages = new List<string>();

		internal readonly string className;
		internal readonly object value;   // what the Java object holds (a list's items, a package's name)
		internal AndroidJavaObject(string className, object value) { this.className = className; this.value = value; }

		public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }
		public T Get<T>(string fieldName) { return (T)Field(fieldName); }
		public T GetStatic<T>(string fieldName) { return (T)Static(fieldName); }

		/// <summary>
		/// Only four Java calls are answered, and any other method throws AndroidJavaException,
		/// where Unity's bridge would call the real Java method; getInstalledPackages ignores its
		/// flags argument and lists no packages.
		/// </summary>
		object Invoke(string method, object[] args)
		{
			switch (className + "." + method)
			{
				case "android.app.Activity.getPackageManager": return new AndroidJavaObject("android.content.pm.PackageManager", null);
				case "android.content.pm.PackageManager.getInstalledPackages":
					return new AndroidJavaObject("java.util.List", installedPackages.ConvertAll(p => new AndroidJavaObject("android.content.pm.PackageInfo", p)));
				case "java.util.List.size": return ((List<AndroidJavaObject>)value).Count;
				case "java.util.List.get":
					var items = (List<AndroidJavaObject>)value;
					int i = Convert.ToInt32(args[0]);
					if (i < 0 || i >= items.Count) throw new AndroidJavaException("java.lang.IndexOutOfBoundsException: Index: " + i + ", Size: " + items.Count);
					return items[i];
			}
			throw new AndroidJavaException("java.lang.NoSuchMethodError: no method " + method + " in " + className);
		}
		object Field(string field)
		{
			if (className == "android.content.pm.PackageInfo" && field == "packageName") return value;
			throw new AndroidJavaException("java.lang.NoSuchFieldError: no field " + field + " in " + className);
		}
		internal virtual object Static(string field) { throw new AndroidJavaException("java.lang.NoSuchFieldError: no static field " + field + " in " + className); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, null) { }
		internal override object Static(string field)
		{
			if (className == "com.unity3d.player.UnityPlayer" && field == "currentActivity") return new AndroidJavaObject("android.app.Activity", null);
			return base.Static(field);
		}
	}
}
