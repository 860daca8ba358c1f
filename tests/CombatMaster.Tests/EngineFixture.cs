using System;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide player loop: tests run one at a time, each on a fresh engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CombatMaster.Tests
{
    public abstract class EngineTest : IDisposable
    {
        protected EngineTest()
        {
            Engine.Reset();
            Engine.Log = _ => { };
        }

        public void Dispose() => Engine.Reset();
    }
}
