using System;

namespace CombatMaster.Client
{
    /// <summary>
    /// A value the views show, read from where it is kept each time it is asked for: Property.Value is its current value
    /// </summary>
    public class LiveValue<T>
    {
        private readonly Func<T> _read;

        public LiveValue(Func<T> read) => _read = read;

        public LiveValue<T> Property => this;

        public T Value => _read();
    }
}
