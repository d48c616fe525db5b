// Stand-in for the maker's Fentevan.Data.DataContexts, written from its callers in src/.
using System;
using System.Threading;

namespace Fentevan.Data.DataContexts
{
	public interface IContextStore<T> where T : class
	{
		T Context { get; set; }
	}

	/// <summary>Keeps one context per thread.</summary>
	public class ThreadContextStore<T> : IContextStore<T> where T : class
	{
		readonly ThreadLocal<T> context = new ThreadLocal<T>();

		public T Context
		{
			get { return context.Value; }
			set { context.Value = value; }
		}
	}
}
