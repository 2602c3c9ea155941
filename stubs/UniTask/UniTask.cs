// Stand-in for UniTask (UniRx.Async): UniTask.Delay resumes the awaiting script on the engine's main loop
// once the engine's clock has moved on. UniRx and UniRx.Triggers are only imported by the scripts.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace UniRx.Async
{
    public struct UniTask
    {
        readonly float m_Seconds;
        UniTask(float seconds) { m_Seconds = seconds; }
        public static UniTask Delay(int millisecondsDelay) { return new UniTask(millisecondsDelay / 1000f); }
        public Awaiter GetAwaiter() { return new Awaiter(m_Seconds); }

        public struct Awaiter : INotifyCompletion
        {
            readonly float m_Seconds;
            internal Awaiter(float seconds) { m_Seconds = seconds; }
            public bool IsCompleted { get { return false; } }
            public void GetResult() { }
            public void OnCompleted(Action continuation) { Engine.After(m_Seconds, continuation); }
        }
    }
}

namespace UniRx { static class ImportedOnly { } }
namespace UniRx.Triggers { static class ImportedOnly { } }
