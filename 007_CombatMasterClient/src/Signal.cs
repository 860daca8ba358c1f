using System;

/// <summary>
/// An event the client raises: every subscriber is called, in the order it subscribed
/// </summary>
public class Signal
{
    private Action _subscribers;

    public void Subscribe(Action subscriber) => _subscribers += subscriber;

    public void Unsubscribe(Action subscriber) => _subscribers -= subscriber;

    public void Raise() => _subscribers?.Invoke();
}

/// <summary>
/// An event the client raises with a value: every subscriber is called with it, in the order it subscribed
/// </summary>
public class Signal<T>
{
    private Action<T> _subscribers;

    public void Subscribe(Action<T> subscriber) => _subscribers += subscriber;

    public void Unsubscribe(Action<T> subscriber) => _subscribers -= subscriber;

    public void Raise(T value) => _subscribers?.Invoke(value);
}
