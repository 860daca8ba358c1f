/*
 * Small event wrappers built on multicast delegates. Subscribing the same action twice means it is
 * called twice on each Raise, and Unsubscribe removes its last matching entry. Raise with no
 * subscribers does nothing, and a subscriber that throws stops the rest from running.
 */
using System;

public class Signal
{
    private Action _subscribers;

    public void Subscribe(Action subscriber) => _subscribers += subscriber;

    public void Unsubscribe(Action subscriber) => _subscribers -= subscriber;

    public void Raise() => _subscribers?.Invoke();
}

public class Signal<T>
{
    private Action<T> _subscribers;

    public void Subscribe(Action<T> subscriber) => _subscribers += subscriber;

    public void Unsubscribe(Action<T> subscriber) => _subscribers -= subscriber;

    public void Raise(T value) => _subscribers?.Invoke(value);
}
