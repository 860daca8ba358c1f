/*
 * Wraps a reader delegate. Each read of Value calls the delegate again, so results are not cached,
 * and Property returns this same instance.
 */
using System;

namespace CombatMaster.Client
{
    public class LiveValue<T>
    {
        private readonly Func<T> _read;

        public LiveValue(Func<T> read) => _read = read;

        public LiveValue<T> Property => this;

        public T Value => _read();
    }
}
