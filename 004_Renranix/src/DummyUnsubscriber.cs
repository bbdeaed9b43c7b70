/*
 * A disposable with an empty Dispose, returned where a subscription needs no cleanup.
 */
using System;

namespace Renranix {
	internal class DummyUnsubscriber : IDisposable {
		#region Implementation of IDisposable

		public void Dispose() { }

		#endregion
	}
}
