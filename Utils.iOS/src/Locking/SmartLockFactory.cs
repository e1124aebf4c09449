/*
 * Implements ISmartLockFactory with only a parameterless constructor; no lock-creating member is
 * defined here.
 */
using Utils.Logging;
using Utils.Locking.Interfaces;
using Utils.StackTrace;
using System.Runtime.CompilerServices;
using Utils.Threading;

namespace Utils.Locking
{
	public class SmartLockFactory : ISmartLockFactory
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
        public SmartLockFactory()
		{
		}
	}
}
