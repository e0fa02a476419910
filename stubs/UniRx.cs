// Stand-in for UniRx (Reactive Extensions for Unity): timers on the engine's frames and
// subscribing with a plain action.
using System;
using UnityEngine;

namespace UniRx
{
    public static class Observable
    {
        /// <summary>
        /// Never calls OnCompleted, and ticks only when the host runs frames; UniRx's Timer
        /// completes right after its single value.
        /// </summary>
        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return new FrameTimer(dueTime.TotalSeconds, 0);
        }

        public static IObservable<long> Interval(TimeSpan period)
        {
            return new FrameTimer(period.TotalSeconds, period.TotalSeconds);
        }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext));
        }
    }

    internal class FrameTimer : IObservable<long>
    {
        private readonly double _Delay;
        private readonly double _Period;

        public FrameTimer(double delay, double period)
        {
            _Delay = delay;
            _Period = period;
        }

        public IDisposable Subscribe(IObserver<long> observer)
        {
            long count = 0;
            var timer = Engine.Schedule(_Delay, _Period, () => observer.OnNext(count++));
            return new ActionDisposable(timer.Cancel);
        }
    }

    internal class ActionObserver<T> : IObserver<T>
    {
        private readonly Action<T> _OnNext;

        public ActionObserver(Action<T> onNext)
        {
            _OnNext = onNext;
        }

        public void OnNext(T value) { _OnNext(value); }
        public void OnError(Exception error) { throw error; }
        public void OnCompleted() { }
    }

    internal class ActionDisposable : IDisposable
    {
        private Action _Dispose;

        public ActionDisposable(Action dispose)
        {
            _Dispose = dispose;
        }

        public void Dispose()
        {
            if (_Dispose != null) _Dispose();
            _Dispose = null;
        }
    }
}
