using System;
using System.Diagnostics;

namespace Pocketedu
{
	/// <summary>
	/// Times the answers in the quiz. Every StopWatch reads the same monotonic clock, so the
	/// ticks of one compare with the ticks of the next.
	/// </summary>
	public class StopWatch
	{
		public long CurrentTick()
		{
			return Stopwatch.GetTimestamp();
		}

		/// <summary>
		/// Milliseconds from the tick previous to the tick current.
		/// </summary>
		public long DeltaTime_ms(long current, long previous)
		{
			return (current - previous) * 1000 / Stopwatch.Frequency;
		}
	}
}
