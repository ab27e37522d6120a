// Stands in for the Unity engine's coroutines and yield instructions. A coroutine runs to its first
// yield when started, then EngineLoop resumes it: null (or any other value) -> next frame,
// WaitForSeconds -> when Time.time reaches it, WaitForEndOfFrame -> at the end of the frame,
// a Coroutine -> when that one ends, an IEnumerator -> runs it nested, WWW/AsyncOperation ->
// when done.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly string methodName;
        internal bool finished;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        int yieldFrame;
        float resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            root = routine;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal void Stop()
        {
            if (finished)
                return;
            finished = true;
            owner.coroutines.Remove(this);
            EngineLoop.CoroutineEnded(this);
        }

        internal bool IsReady(bool endOfFrame)
        {
            object w = waitingOn;
            if (w is WaitForEndOfFrame)
                return endOfFrame;
            if (endOfFrame)
                return false;
            if (Time.frameCount <= yieldFrame)
                return false;
            if (w == null)
                return true;
            if (w is WaitForSeconds)
                return Time.time >= resumeTime;
            Coroutine other = w as Coroutine;
            if (other != null)
                return other.finished;
            WWW www = w as WWW;
            if (www != null)
                return www.isDone;
            AsyncOperation op = w as AsyncOperation;
            if (op != null)
                return op.isDone;
            return true;
        }

        // Runs the coroutine to its next yield (or its end).
        internal void Advance()
        {
            while (!finished)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (finished)
                    return;
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        Stop();
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                IEnumerator nested = current as IEnumerator;
                if (nested != null)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingOn = current;
                yieldFrame = Time.frameCount;
                WaitForSeconds wait = current as WaitForSeconds;
                if (wait != null)
                    resumeTime = Time.time + wait.seconds;
                return;
            }
        }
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

    // An engine operation finishing later (scene loads, web requests); yield it to wait for it.
    public class AsyncOperation : YieldInstruction
    {
        readonly Func<bool> doneCheck;
        bool done;

        internal AsyncOperation()
        {
        }

        // isDone asks the given check until it says true.
        internal AsyncOperation(Func<bool> isDone)
        {
            doneCheck = isDone;
        }

        internal void SetDone()
        {
            done = true;
        }

        public bool isDone
        {
            get
            {
                if (!done && doneCheck != null && doneCheck())
                    SetDone();
                return done;
            }
        }
    }
}
