// Stand-in for the engine's coroutine handle and yield instructions (headless): coroutines are resumed by
// EngineLoop each frame according to what they yielded.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    /// <summary>
    /// Unity's CustomYieldInstruction implements IEnumerator and does not derive from
    /// YieldInstruction; here it derives from YieldInstruction and has no MoveNext, so only
    /// CoroutineRunner's check of keepWaiting drives it.
    /// </summary>
    public abstract class CustomYieldInstruction : YieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { None, NextFrame, Seconds, EndOfFrame, Custom, Routine }

        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal Wait wait;
        internal int waitFrame;
        internal float resumeTime;
        internal CustomYieldInstruction custom;
        internal List<Coroutine> waiters;

        internal Coroutine()
        {
        }
    }

    // Runs coroutines step by step; EngineLoop calls Resume / ResumeEndOfFrame in its frame.
    internal static class CoroutineRunner
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        internal static List<Coroutine> endOfFrame = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            GameObject go = owner.go;
            if (owner.destroyed || (object)go == null || go.isAsset || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '"
                    + ((object)go != null ? go.name : "") + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.owner = owner;
            co.stack.Push(routine);
            running.Add(co);
            Advance(co);
            return co;
        }

        // Runs the coroutine until it yields something that waits, or ends.
        internal static void Advance(Coroutine co)
        {
            co.wait = Coroutine.Wait.None;
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(co);
                    return;
                }
                if (co.done)
                {
                    return;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0)
                    {
                        Finish(co);
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                co.waitFrame = Time.frameCount;
                if (y is CustomYieldInstruction)
                {
                    co.custom = (CustomYieldInstruction)y;
                    co.wait = Coroutine.Wait.Custom;
                    return;
                }
                if (y is IEnumerator)
                {
                    co.stack.Push((IEnumerator)y);
                    continue;
                }
                Coroutine other = y as Coroutine;
                if (other != null)
                {
                    if (other.done)
                    {
                        continue;
                    }
                    if (other.waiters == null)
                    {
                        other.waiters = new List<Coroutine>();
                    }
                    other.waiters.Add(co);
                    co.wait = Coroutine.Wait.Routine;
                    return;
                }
                WaitForSeconds seconds = y as WaitForSeconds;
                if (seconds != null)
                {
                    co.resumeTime = Time.time + seconds.seconds;
                    co.wait = Coroutine.Wait.Seconds;
                    return;
                }
                if (y is WaitForEndOfFrame)
                {
                    co.wait = Coroutine.Wait.EndOfFrame;
                    endOfFrame.Add(co);
                    return;
                }
                co.wait = Coroutine.Wait.NextFrame;
                return;
            }
        }

        private static void Finish(Coroutine co)
        {
            Kill(co);
            List<Coroutine> waiters = co.waiters;
            co.waiters = null;
            if (waiters != null)
            {
                foreach (Coroutine w in waiters)
                {
                    if (!w.done && w.wait == Coroutine.Wait.Routine)
                    {
                        Advance(w);
                    }
                }
            }
        }

        private static void Kill(Coroutine co)
        {
            co.done = true;
            co.stack.Clear();
            co.custom = null;
        }

        // The per-frame pass: resumes coroutines waiting for the next frame, for time or for a custom instruction.
        internal static void Resume()
        {
            Coroutine[] snapshot = running.ToArray();
            foreach (Coroutine co in snapshot)
            {
                if (co.done || co.waitFrame >= Time.frameCount)
                {
                    continue;
                }
                switch (co.wait)
                {
                    case Coroutine.Wait.NextFrame:
                        Advance(co);
                        break;
                    case Coroutine.Wait.Seconds:
                        if (Time.time + Time.Epsilon >= co.resumeTime)
                        {
                            Advance(co);
                        }
                        break;
                    case Coroutine.Wait.Custom:
                        bool keep;
                        try
                        {
                            keep = co.custom.keepWaiting;
                        }
                        catch (Exception e)
                        {
                            Debug.LogException(e);
                            keep = false;
                        }
                        if (!keep)
                        {
                            co.custom = null;
                            Advance(co);
                        }
                        break;
                }
            }
            running.RemoveAll(c => c.done);
        }

        internal static void ResumeEndOfFrame()
        {
            List<Coroutine> list = endOfFrame;
            endOfFrame = new List<Coroutine>();
            foreach (Coroutine co in list)
            {
                if (!co.done && co.wait == Coroutine.Wait.EndOfFrame)
                {
                    Advance(co);
                }
            }
            running.RemoveAll(c => c.done);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in running)
            {
                if (ReferenceEquals(co.owner, owner))
                {
                    Kill(co);
                }
            }
        }

        internal static void Clear()
        {
            foreach (Coroutine co in running)
            {
                Kill(co);
            }
            running.Clear();
            endOfFrame = new List<Coroutine>();
        }
    }
}
