/*
 * Wraps a C# Run override as a java.lang.Runnable for Java callers.
 */
using UnityEngine;

namespace Tencent.GDT
{
	internal abstract class Runnable : AndroidJavaProxy
	{
		public abstract void Run();

		internal Runnable() : base("java.lang.Runnable") { }

		public void run()
		{
			Run();
		}
	}
}
